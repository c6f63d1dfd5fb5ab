/*
 * Builds and applies the supplier ventilation tree for the flux-auto list. Apply turns the
 * selected path into a narrowed query built from the incoming one. Reload rebuilds the tree in two
 * steps. First it builds the chain of already-selected nodes under a Liste complète root. Then it
 * adds the supplier breakdown from the latest ventilation result beneath the deepest selected
 * node. Fournisseur is the only ventilation type handled; any other type in the path throws.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoVentilateurViewModel : VentilateurViewModel<FluxAutoVentilationType, FluxAutoQuery, FluxAutoVentilateur>
    {
        public FluxAutoVentilateurViewModel(FluxAutoQuery query)
            : base(query)
        {
        }
        

        public override FluxAutoQuery Apply(FluxAutoQuery lotQuery)
        {
            // Works on a new query built from the incoming one. For a path holding one Fournisseur
            // node, the result's supplier collection ends up with just that supplier.
            var searchQuery = new FluxAutoQuery(lotQuery);
            
            foreach (var nodeId in m_Path)
            {
                switch( nodeId.VentilationType )
                {
                case FluxAutoVentilationType.Fournisseur:
                    // Clear then Add means each Fournisseur node replaces any earlier supplier
                    // filter. With two such nodes in the path, only the last one's supplier
                    // remains.
                    searchQuery.FournisseurCollection.Clear();
                    searchQuery.FournisseurCollection.Add((Fournisseur)nodeId.Id);
                    break;
                default:
                    throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }
            }
            return searchQuery;
        }

        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            // With nothing selected, new nodes go straight into the top-level items and no root
            // node is created.
            if( m_Path.Count == 0 )
                return rootChildren;

            var instanceData = InstanceData.Instance;
            var pathIndex = 0;

            // PathIndex counts from 0 at this root, so a path of two nodes gives indices 0, 1 and
            // 2.
            var root = new VentilateurNode<FluxAutoVentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
            rootChildren.Add(root);
            
            foreach (var nodeId in m_Path)
            {
                var node = new VentilateurNode<FluxAutoVentilationType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = pathIndex++ };
                switch( nodeId.VentilationType )
                {
                case FluxAutoVentilationType.Fournisseur:
                    node.Text = instanceData.Systeme.Fournisseur.GetLibelle((Fournisseur)nodeId.Id);
                    break;
                default:
                    throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }
                
                root.Children.Add(node);
                // Moves down one level, so each selected node is nested inside the previous one
                // rather than added as a sibling.
                root = node;
            }

            // Children of the deepest selected node, which is where Reload appends the next
            // breakdown.
            return root.Children;
        }

        public override void Reload(FluxAutoVentilateur ventilator)
        {
            ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();
            
            // A null result leaves the tree empty, even when a path was selected, because Items
            // was already cleared.
            if( null == ventilator )
                return;

            rootChildren = AddExistingVentilationPath(rootChildren);

            var instanceData = InstanceData.Instance;
            // Each child label is the supplier's libelle followed by its count in parentheses. For
            // example, 12 records for supplier X give the label X (12).
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, FluxAutoVentilationType.Fournisseur, ventilator.Fournisseur, "Fournisseur", "Fournisseurs", item => instanceData.Systeme.Fournisseur.GetLibelle(item.Id)+" (" + item.Count + ")");
        }
    }
}
