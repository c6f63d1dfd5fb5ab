/*
 * Manages the ventilation tree for ONIX import movements. The user's chosen path of ventilation
 * nodes narrows a MouvementQuery, and the tree shows that path followed by the counts available
 * for further breakdown. Apply builds a new query from the given one and, for each node of m_Path
 * in order, replaces the matching criterion with the node's id, so a later node of the same type
 * wins. Reload clears Items, rebuilds the path as a chain of expanded nodes under a return-to-root
 * node, then appends one count group per ventilation type under the deepest path node. Both code
 * paths handle the same six ventilation types and throw on any other.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using ico = SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class MouvementVentilateurViewModel : VentilateurViewModel<MouvementVentilationType, MouvementQuery, MouvementVentilateur>
    {
        public MouvementVentilateurViewModel(MouvementQuery query)
            :base(query)
        {
        }
        public override MouvementQuery Apply(MouvementQuery mouvementQuery)
        {
            // Filters are applied to a new query built from the given one rather than to the
            // argument itself.
            var mqNiveau = new MouvementQuery(mouvementQuery);
            foreach (var vnId in m_Path)
            {
                switch (vnId.VentilationType)
                {
                    case MouvementVentilationType.Fournisseur:
                        // Clearing before adding turns the collection into a single-value filter:
                        // a query for suppliers A and B with a path node for B ends up filtered on
                        // B only.
                        mqNiveau.FournisseurCollection.Clear();
                        mqNiveau.FournisseurCollection.Add((Fournisseur)vnId.Id);
                        break;
                    case MouvementVentilationType.Etat:
                        mqNiveau.EtatMouvementCollection.Clear();
                        mqNiveau.EtatMouvementCollection.Add((Byte)vnId.Id);
                        break;
                    case MouvementVentilationType.Fichier:
                        // Scalar criteria are simply overwritten; each unboxing cast must match
                        // the type the node id was stored with, or an InvalidCastException is
                        // thrown.
                        mqNiveau.IdFichier = (int)vnId.Id;
                        break;
                    case MouvementVentilationType.Marque:
                        mqNiveau.Marque = (String)vnId.Id;
                        break;
                    case MouvementVentilationType.Format:
                        mqNiveau.VentilationIdFormatFichier = (short)vnId.Id;
                        break;
                    case MouvementVentilationType.PNB:
                        mqNiveau.PNB = (bool)vnId.Id;
                        break;
                    default:
                        // A ventilation type not handled here fails the whole query instead of
                        // being ignored.
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", vnId.VentilationType, vnId.Id));
                }
            }
            return mqNiveau;
        }

        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            // With no path there is nothing to show above the counts, so they go straight into the
            // root collection.
            if (m_Path.Count == 0)
            {
                return rootChildren;
            }
            ClientLayer.InstanceData imudata = ClientLayer.InstanceData.Instance;
            int ipathIndex = 0;

            // Noeud de retour à la racine
            VentilateurNode<MouvementVentilationType> vnRoot = new VentilateurNode<MouvementVentilationType>(m_Command);
            vnRoot.Text = "Liste complète";
            vnRoot.IsExpanded = true;
            // PathIndex counts up from 0 at this root node, so a path of two nodes gives the
            // indexes 0, 1 and 2.
            vnRoot.PathIndex = ipathIndex++;
            rootChildren.Add(vnRoot);

            VentilateurNode<MouvementVentilationType> parentVentilateurNode = vnRoot;
            // Each path node becomes the only child of the previous one, which forms a single
            // expanded chain.
            foreach (var vnId in m_Path)
            {
                VentilateurNode<MouvementVentilationType> currentVentilateurNode = new VentilateurNode<MouvementVentilationType>(m_Command);
                currentVentilateurNode.NodeId = vnId;
                currentVentilateurNode.IsExpanded = true;
                currentVentilateurNode.PathIndex = ipathIndex++;
                switch (vnId.VentilationType)
                {
                    case MouvementVentilationType.Fournisseur:
                        // Supplier, state and format labels come from InstanceData lookups, while
                        // brand and PNB nodes show their own value.
                        currentVentilateurNode.Text = imudata.Systeme.Fournisseur.GetLibelle((Fournisseur)vnId.Id);
                        break;
                    case MouvementVentilationType.Etat:
                        currentVentilateurNode.Text = imudata.ImportONIX.GetEtatMouvement((byte)vnId.Id);
                        break;
                    case MouvementVentilationType.Fichier:
                        currentVentilateurNode.Text = ico.FichierONIX.NoCalipse((int)vnId.Id);
                        break;
                    case MouvementVentilationType.Marque:
                        currentVentilateurNode.Text = (String)vnId.Id;
                        break;
                    case MouvementVentilationType.Format:
                        currentVentilateurNode.Text = imudata.DescriptionPhysique.FormatFichier.GetLibelle((short)vnId.Id);
                        break;
                    case MouvementVentilationType.PNB:
                        currentVentilateurNode.Text = (bool)vnId.Id ? "PNB" : "Non PNB";
                        break;
                    default:
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", vnId.VentilationType, vnId.Id));
                }
                parentVentilateurNode.Children.Add(currentVentilateurNode);
                parentVentilateurNode = currentVentilateurNode;
            }
            // Returning the last node's children makes Reload attach the count groups below the
            // deepest selected node, for example under the Etat node when the path is Fournisseur
            // then Etat.
            return parentVentilateurNode.Children;
        }

        public override void Reload(MouvementVentilateur ventilator)
        {
            ICollection<VentilateurNodeBase> rootChildren = Items;
            // Items is cleared before the null check, so a null ventilator leaves an empty tree
            // rather than stale nodes.
            rootChildren.Clear();

            if (ventilator == null)
            {
                return;
            }
            // rootChildren is reassigned here, so every group appended below lands under the
            // deepest path node rather than at the top level.
            rootChildren = AddExistingVentilationPath(rootChildren);
            // Each of the six groups below passes the command, the target collection, the total
            // count, the ventilation type, that type's counts, two captions and a formatter that
            // writes each item as its label followed by its count in parentheses, for example "PNB
            // (12)".
            var idata = ClientLayer.InstanceData.Instance;

            // Fournisseur
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.Fournisseur,
                ventilator.Fournisseur, "Fournisseur", "Fournisseurs",
                item => String.Format("{0} ({1})", idata.Systeme.Fournisseur.GetLibelle(item.Id), item.Count));


            // Etat du mouvement
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.Etat,
                ventilator.Etat, "Etat", "Etats",
                item => String.Format("{0} ({1})", idata.ImportONIX.GetEtatMouvement(item.Id), item.Count));

            // Fichier receptionne
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.Fichier,
                ventilator.Fichier, "Fichier", "Fichiers",
                item => String.Format("{0} ({1})", FichierONIX.NoCalipse(item.Id), item.Count));

            // Marque
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.Marque,
                ventilator.Marque, "Marque", "Marques",
                item => String.Format("{0} ({1})", item.Id, item.Count));

            // Format Fichier
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.Format,
                ventilator.Format, "Format", "Formats",
                item => String.Format("{0} ({1})", idata.DescriptionPhysique.FormatFichier.GetLibelle(item.Id), item.Count));

            // PNB
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount,
                MouvementVentilationType.PNB,
                ventilator.PNB, "PNB", "PNB",
                item => String.Format("{0} ({1})", item.Id ? "PNB" : "Non PNB", item.Count));
        }
    }
}
