/*
 * Builds the drill-down breakdown tree for rejected import records and turns the chosen drill-down
 * path into query filters. m_Path holds the nodes the user has selected, in order. Apply narrows a
 * query by each path element. Reload rebuilds Items: first a chain of the selected nodes under a
 * "Liste complète" root, then one group per breakdown axis with counts taken from the service
 * result. Both switches handle the same seven ventilation types, and any other type throws.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class RejetVentilateurViewModel
        : VentilateurViewModel<
            RejetVentilationType,
            MouvementQuery,
            RejetVentilateur
        >
    {
        public RejetVentilateurViewModel( MouvementQuery query )
            : base( query )
        {
        }

        /// <summary>
        /// Builds a new MouvementQuery from the given one and applies the path elements in order,
        /// so a later element of the same type overwrites an earlier one. For example, a path of
        /// [Fournisseur X, Fichier 12] gives FournisseurCollection = {X} and IdFichier = 12.
        /// </summary>
        public override MouvementQuery Apply( MouvementQuery mouvementQuery )
        {
            var query = new MouvementQuery( mouvementQuery );
            foreach ( var item in m_Path )
                switch ( item.VentilationType ) {
                    case RejetVentilationType.Fournisseur:
                        // The collection is cleared first, so the supplier filter ends up holding
                        // exactly the drilled value.
                        query.FournisseurCollection.Clear();
                        query.FournisseurCollection.Add( (Fournisseur) item.Id );
                        break;
                    case RejetVentilationType.Fichier:
                        query.IdFichier = (int) item.Id;
                        break;
                    case RejetVentilationType.Marque:
                        query.Marque = (string) item.Id;
                        break;
                    case RejetVentilationType.Format:
                        // Id is an object, so the cast unboxes it and must match the boxed type
                        // exactly; a boxed int cast to short throws InvalidCastException.
                        query.VentilationIdFormatFichier = (short) item.Id;
                        break;
                    case RejetVentilationType.PNB:
                        query.PNB = (bool) item.Id;
                        break;
                    case RejetVentilationType.Lot:
                        query.IdLot = (int) item.Id;
                        break;
                    case RejetVentilationType.TypeRejet:
                        // As with suppliers, the rejection-type filter is reduced to the single
                        // chosen value.
                        query.TypeRejetCollection.Clear();
                        query.TypeRejetCollection.Add((byte) item.Id);
                        break;
                    default:
                        throw new System.Exception(string.Format( "Unknown ventilationtype {0} {1}", item.VentilationType, item.Id ));
                }
            return query;
        }

        /// <summary>
        /// Returns the collection that new groups should be added to. That is rootChildren itself
        /// when the path is empty; otherwise it is the children of the deepest path node. With two
        /// path items the chain is "Liste complète" (PathIndex 0), then item 1 (PathIndex 1), then
        /// item 2 (PathIndex 2), and item 2's Children is returned.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath( ICollection<VentilateurNodeBase> rootChildren )
        {
            if ( m_Path.Count == 0 ) return rootChildren;
            var instanceData = ClientLayer.InstanceData.Instance;
            var pathIndex = 0;
            // PathIndex starts at 0 on the root, so path element i gets index i + 1.
            var lNode = new VentilateurNode<RejetVentilationType>( m_Command ) { Text = "Liste complète", IsExpanded=true, PathIndex = pathIndex++ };
            rootChildren.Add( lNode );
            foreach ( var item in m_Path )
            {
                // NodeId keeps the original path item, which links each rebuilt node back to its
                // filter.
                var newNode = new VentilateurNode<RejetVentilationType>( m_Command ) { NodeId = item, IsExpanded=true, PathIndex = pathIndex++};
                switch ( item.VentilationType ) {
                    case RejetVentilationType.Fournisseur:
                        newNode.Text =  instanceData.Systeme.Fournisseur.GetLibelle( (Fournisseur) item.Id );
                        break;
                    case RejetVentilationType.Fichier:
                        newNode.Text = FichierONIX.NoCalipse( (int) item.Id );
                        break;
                    case RejetVentilationType.Marque:
                        newNode.Text = (string) item.Id;
                        break;
                    case RejetVentilationType.Format:
                        newNode.Text = instanceData.DescriptionPhysique.FormatFichier.GetLibelle( (short) item.Id );
                        break;
                    case RejetVentilationType.PNB:
                        newNode.Text =  ( (bool) item.Id ) ? "PNB" : "Non PNB";
                        break;
                    case RejetVentilationType.Lot:
                        // The Lot label here comes from NoCalipseIf, while the Lot groups in
                        // Reload use NoCalipse.
                        newNode.Text = Constants.Lot.Lot.NoCalipseIf((int) item.Id);
                        break;
                    case RejetVentilationType.TypeRejet:
                        newNode.Text = instanceData.ImportONIX.GetTypeRejet( (byte) item.Id );
                        break;
                    default:
                        throw new System.Exception( string.Format ("Unknown ventilationtype {0} {1}",  item.VentilationType, item.Id) );
                }

                lNode.Children.Add( newNode );
                // Moves down one level, so each path node is nested under the previous one.
                lNode = newNode;
            }

            return lNode.Children;
        }

        /// <summary>
        /// Items is cleared before anything else, so a null ventilator leaves the tree completely
        /// empty, including the path chain.
        /// </summary>
        public override void Reload( RejetVentilateur ventilator )
        {
            ICollection<VentilateurNodeBase> roots = Items;
            roots.Clear();

            if ( ventilator == null ) return;

            // From here on, roots points at the deepest path node's children, so the groups appear
            // under the current selection.
            roots = AddExistingVentilationPath( roots );
            var instanceData = ClientLayer.InstanceData.Instance;

            // Groups are appended in a fixed order: Fournisseur, TypeRejet, Fichier, Lot, Marque,
            // Format, PNB. Each label lambda produces "label (count)"; for example, a PNB entry
            // with Id true and Count 4 reads "PNB (4)".
            AppendVentilateurNode( m_Command, roots, ventilator.TotalCount,
                RejetVentilationType.Fournisseur, ventilator.Fournisseur,
                "Fournisseur",
                "Fournisseurs", ( item ) => instanceData.Systeme.Fournisseur.GetLibelle( item.Id ) + " (" + item.Count + ")"
            );
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.TypeRejet, ventilator.IdTypeRejet,
                "Type rejet",
                "Types rejet", ( item ) => instanceData.ImportONIX.GetTypeRejet(item.Id) + " (" + item.Count + ")"
            );
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.Fichier, ventilator.Fichier,
                "Fichier",
                "Fichiers", ( item ) => FichierONIX.NoCalipse( item.Id ) + " (" + item.Count + ")"
            );                                 
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.Lot, ventilator.IdLot,
                "Lot",
                "Lots", ( item ) => Constants.Lot.Lot.NoCalipse(item.Id) + " (" + item.Count + ")"
            );
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.Marque, ventilator.Marque,
                "Marque",
                "Marques", ( item ) => item.Id + " (" + item.Count + ")"
            );
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.Format, ventilator.Format,
                "Format",
                "Formats", ( item ) => instanceData.DescriptionPhysique.FormatFichier.GetLibelle(item.Id) + " (" + item.Count + ")"
            );
            AppendVentilateurNode( m_Command, roots , ventilator.TotalCount,
                RejetVentilationType.PNB, ventilator.PNB,
                "PNB",
                "PNB", ( item ) => ( item.Id ? "PNB" : "Non PNB" ) + " (" + item.Count + ")"
            );
        }
    }
}
