/*
 * Builds and applies the ventilation tree for movement searches. m_Path holds the drill-down steps
 * the user has chosen. Apply narrows a new query by each step in order. Reload rebuilds the tree:
 * first the chosen path as a chain of expanded nodes under a "Liste complète" root, then, below
 * the deepest node, the four breakdown groups that come from the server's counts. Casting Id
 * depends on the ventilation type: byte for entity type and state, int for file and bool for the
 * flag. These casts must match the generic arguments used in Reload.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class MouvementVentilateurViewModel : VentilateurViewModel<MouvementVentilationType, MouvementQuery, MouvementVentilateur>
    {
        #region Constructors & Load

        public MouvementVentilateurViewModel(MouvementQuery query)
            : base(query)
        {
        }
        #endregion

        #region Filter
        /// <summary>
        /// Builds a new MouvementQuery from the given one and edits only that new object. Steps are
        /// applied in path order, so a later step of the same type replaces an earlier one.
        /// </summary>
        public override MouvementQuery Apply(MouvementQuery mouvementQuery)
        {
            var result = new MouvementQuery(mouvementQuery);
            
            foreach (VentilateurNodeId<MouvementVentilationType> nodeId in m_Path)
            {
                switch (nodeId.VentilationType)
                {
                    case MouvementVentilationType.TypeEntite:
                        // Clearing before Add turns any selection already made in the checklist
                        // into the single drilled-down value.
                        result.TypeEntiteCollection.Clear();
                        result.TypeEntiteCollection.Add((byte)nodeId.Id);
                        break;
                    case MouvementVentilationType.Etat:
                        result.EtatMouvementCollection.Clear();
                        result.EtatMouvementCollection.Add((byte)nodeId.Id);
                        break;
                    case MouvementVentilationType.Fichier:
                        result.IdFichier = (int)nodeId.Id;
                        break;
                    case MouvementVentilationType.N039:
                        result.N039 = (bool)nodeId.Id;
                        break;
                    default:
                        // Any ventilation type not handled above throws, and so does the matching
                        // switch in AddExistingVentilationPath.
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }
            }
            return result;
        }
        #endregion

        #region Reload
        /// <summary>
        /// Returns the collection where the new breakdown groups should go. With two path steps,
        /// the nodes get PathIndex 0 (root), 1 and 2, and the node with PathIndex 2 receives the
        /// groups.
        /// </summary>
        private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
        {
            // When no path is chosen there is no root chain, and the groups go at the top level.
            if (m_Path.Count == 0)
                return rootChildren;

            var instance = ClientLayer.InstanceData.Instance;
            var pathIndex = 0;

            // The root node has no NodeId. Its PathIndex is 0, and each path step takes the next
            // index.
            var node = new VentilateurViewModel.VentilateurNode<MouvementVentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
            rootChildren.Add(node);

            foreach (VentilateurNodeId<MouvementVentilationType> nodeId in m_Path)
            {
                var subNode = new VentilateurViewModel.VentilateurNode<MouvementVentilationType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = pathIndex++ };

                switch (nodeId.VentilationType)
                {
                    case MouvementVentilationType.TypeEntite:
                        subNode.Text = instance.ObvoLio.GetTypeEntite((byte)nodeId.Id);
                        break;
                    case MouvementVentilationType.Etat:
                        subNode.Text = instance.ObvoLio.GetEtatMouvement((byte)nodeId.Id);
                        break;
                    case MouvementVentilationType.Fichier:
                        subNode.Text = FichierONIX.NoCalipse((int)nodeId.Id);
                        break;
                    case MouvementVentilationType.N039:
                        subNode.Text = ((bool)nodeId.Id) ? "039":"Non 039";
                        break;
                    default:
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }

                node.Children.Add(subNode);
                // Moves down one level, so each step is nested under the one before it.
                node = subNode;
            }

            return node.Children;
        }

        public override void Reload(MouvementVentilateur ventilator)
        {
            ICollection<VentilateurViewModel.VentilateurNodeBase> nodes = Items;
            // The tree is cleared first, so a null ventilator leaves it empty.
            nodes.Clear();

            if (ventilator == null)
                return;

            // From here on, nodes points to the deepest path node's children, or to Items when
            // there is no path.
            nodes = AddExistingVentilationPath(nodes);

            var instance = ClientLayer.InstanceData.Instance;

            // Adds a group for each breakdown. Each item is labelled as its text followed by its
            // count in parentheses, for example a label with 12 matches ends in " (12)".
            VentilateurViewModel.AppendVentilateurNode<MouvementVentilationType, byte>(
                                  m_Command, nodes,
                                  ventilator.TotalCount,
                                  MouvementVentilationType.TypeEntite,
                                  ventilator.TypeEntite,
                                  "Type entité", "Types entité",
                                  item => instance.ObvoLio.GetTypeEntite(item.Id) + " (" + item.Count + ")");

            VentilateurViewModel.AppendVentilateurNode<MouvementVentilationType, byte>(
                                  m_Command, nodes,
                                  ventilator.TotalCount,
                                  MouvementVentilationType.Etat,
                                  ventilator.Etat,
                                  "Etat", "Etats",
                                  item => instance.ObvoLio.GetEtatMouvement(item.Id) + " (" + item.Count + ")");

            // File ids are formatted with the same NoCalipse formatting used for path nodes.
            VentilateurViewModel.AppendVentilateurNode<MouvementVentilationType, int>(
                                  m_Command, nodes,
                                  ventilator.TotalCount,
                                  MouvementVentilationType.Fichier,
                                  ventilator.Fichier,
                                  "Fichier", "Fichiers",
                                  item => FichierONIX.NoCalipse(item.Id) + " (" + item.Count + ")");

            // The singular and plural headings are both "039". Items read "039" or "Non 039",
            // matching Apply and the query summary.
            VentilateurViewModel.AppendVentilateurNode<MouvementVentilationType, bool>(
                                  m_Command, nodes,
                                  ventilator.TotalCount,
                                  MouvementVentilationType.N039,
                                  ventilator.N039,
                                  "039", "039",
                                  item => (item.Id ?"039":"Non 039") + " (" + item.Count + ")");
           
        }

        #endregion

    }
}
