/*
 * Drives the ventilation tree for blob searches. Apply turns the chosen path of nodes, kept in
 * m_Path, into filters on a copy of the query. Reload rebuilds the visible tree from a server
 * ventilator: first the chosen path, as a chain of expanded nodes under a full-list root, then one
 * group per dimension under the deepest chosen node. Apply and AddExistingVentilationPath switch
 * over the same six ventilation types and must agree on how each node Id is typed: an enum, an int
 * or an IdLibelle<int>.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Blob;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class BlobVentilateurViewModel : VentilateurViewModel<VentilationType, BlobQuery, BlobVentilator>
    {
        /// <summary>
        /// Shown when a Valise or Marque id has no libelle, or when the lot id is 0.
        /// </summary>
        public const string NoValiseLibelle = "«Aucune valise»";
        public const string NoLotLibelle = "«Aucun lot»";
        public const string NoMarqueLibelle = "«Aucun marque»";

        public BlobVentilateurViewModel(BlobQuery query)
            : base(query)
        {
        }

        /// <summary>
        /// Works on a copy, so the caller's query is untouched. Type, category and fournisseur
        /// nodes clear their collection and add one value, so a later node of the same type
        /// replaces an earlier one. Valise and Lot overwrite a single id, while Marque appends, so
        /// two Marque nodes leave both ids in VentilationIdMarque.
        /// </summary>
        public override BlobQuery Apply(BlobQuery blobQuery)
        {
            BlobQuery newQuery = new BlobQuery(blobQuery);
            foreach (VentilateurNodeId<VentilationType> nodeId in m_Path)
            {
                switch (nodeId.VentilationType)
                {
                    case VentilationType.TypeBlob:
                        newQuery.TypeBlobCollection.Clear();
                        newQuery.TypeBlobCollection.Add((TypeBlob)nodeId.Id);
                        break;
                    case VentilationType.CategorieBlob:
                        newQuery.CategorieBlobCollection.Clear();
                        newQuery.CategorieBlobCollection.Add((CategorieBlob)nodeId.Id);
                        break;
                    case VentilationType.Fournisseur:
                        newQuery.FournisseurCollection.Clear();
                        newQuery.FournisseurCollection.Add((Constants.Systeme.Fournisseur)nodeId.Id);
                        break;
                    case VentilationType.Valise:
                        newQuery.IdValise = ((DataContracts.IdLibelle<int>)nodeId.Id).Id;
                        break;
                    case VentilationType.Lot:
                        newQuery.IdLot = (int)nodeId.Id;
                        break;
                    case VentilationType.Marque:
                        newQuery.VentilationIdMarque.Add(((DataContracts.IdLibelle<int>)nodeId.Id).Id);
                        break;
                    default:
                        // A type without a case here throws, stopping the whole query instead of
                        // skipping the node.
                        throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }
            }
            return newQuery;
        }

        /// <summary>
        /// Returns the collection that new ventilation groups go into. With an empty path that is
        /// the root list itself. Otherwise the path is drawn as a chain and the deepest node's
        /// children are returned: for a path [TypeBlob t, Lot 0] the tree reads Liste complète,
        /// then t's label, then «Aucun lot», and the lot node's Children come back.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            // Add full list node
            if (m_Path.Count == 0)
            { return rootChildren; }

            InstanceData instanceData = InstanceData.Instance;
            int index = 0;

            // The full-list root has no NodeId and takes PathIndex 0; path nodes get 1, 2 and so
            // on in path order.
            VentilateurNode<VentilationType> currentNode = new VentilateurNode<VentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = index++ };
            rootChildren.Add(currentNode);

            foreach (var nodeId in m_Path)
            {
                VentilateurNode<VentilationType> newNode = new VentilateurNode<VentilationType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = index++ };
                switch (nodeId.VentilationType)
                {
                    case VentilationType.TypeBlob:
                        newNode.Text = instanceData.Global.TypeBlobData.GetLibelle((TypeBlob)nodeId.Id);
                        break;
                    case VentilationType.CategorieBlob:
                        newNode.Text = instanceData.Global.CategorieBlobData.GetLibelle((CategorieBlob)nodeId.Id);
                        break;
                    case VentilationType.Fournisseur:
                        newNode.Text = instanceData.Systeme.Fournisseur.GetLibelle((Constants.Systeme.Fournisseur)nodeId.Id);
                        break;
                    case VentilationType.Valise:
                        newNode.Text = ((DataContracts.IdLibelle<int>)nodeId.Id).Libelle ?? NoValiseLibelle;
                        break;
                    case VentilationType.Lot:
                        newNode.Text = LotLibelle((int)nodeId.Id);
                        break;
                    case VentilationType.Marque:
                        newNode.Text = ((DataContracts.IdLibelle<int>)nodeId.Id).Libelle ?? NoMarqueLibelle;
                        break;
                    default:
                        throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }

                // Each node nests under the previous one, so the path reads top-down in the order
                // it was chosen.
                currentNode.Children.Add(newNode);
                currentNode = newNode;
            }

            return currentNode.Children;
        }

        /// <summary>
        /// Lot 0 means no lot; other ids go through Constants.Lot.Lot.NoCalipse.
        /// </summary>
        private string LotLibelle(int idLot)
        {
            return idLot != 0  ? Constants.Lot.Lot.NoCalipse(idLot) : NoLotLibelle;
        }

        public override void Reload(BlobVentilator ventilator)
        {
            // The tree is cleared first, so a null ventilator leaves it empty and nothing from an
            // earlier result remains.
            ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();

            if (ventilator == null)
            { return; }

            rootChildren = AddExistingVentilationPath(rootChildren);

            InstanceData instanceData = InstanceData.Instance;

            // Groups are appended in this fixed order. Each gets singular and plural captions, the
            // total count and a formatter that prints the item's label followed by its count in
            // parentheses, as in Label (12).
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.TypeBlob, ventilator.TypeBlob, "Type", "Types", item => instanceData.Global.TypeBlobData.GetLibelle(item.Id) + " (" + item.Count + ")");
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.CategorieBlob, ventilator.CategorieBlob, "Catégorie", "Catégories", item => string.Format("{0} ({1})", instanceData.Global.CategorieBlobData.GetLibelle(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Fournisseur, ventilator.Fournisseur, "Fournisseur", "Fournisseurs", item => instanceData.Systeme.Fournisseur.GetLibelle(item.Id) + " (" + item.Count + ")");
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Valise, ventilator.Valise, "Valise", "Valises", item => (item.Id.Libelle ?? NoValiseLibelle) + " (" + item.Count + ")");
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Lot, ventilator.IdLot, "Lot", "Lots", item => LotLibelle(item.Id) + " (" + item.Count + ")");
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Marque, ventilator.Marque, "Marque", "Marques", item => (item.Id.Libelle ?? NoMarqueLibelle) + " (" + item.Count + ")");
        }
    }
}
