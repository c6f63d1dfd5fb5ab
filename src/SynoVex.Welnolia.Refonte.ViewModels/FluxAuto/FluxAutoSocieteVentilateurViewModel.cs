/*
 * Builds the ventilation tree for automatic-flow société searches, where Fournisseur is the only
 * ventilation type. Reload clears Items, rebuilds the chosen path as nested expanded nodes under
 * "Liste complète", and appends the Fournisseur group under the deepest node. Apply builds a new
 * query from the incoming one and narrows it to the fournisseur chosen on the path.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.FluxAuto;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoSocieteVentilateurViewModel : VentilateurViewModel<FluxAutoVentilationType, FluxAutoSocieteQuery, FluxAutoVentilateur>
    {
        public FluxAutoSocieteVentilateurViewModel(FluxAutoSocieteQuery query)
            : base(query)
        {

        }

        /// <summary>
        /// Each Fournisseur step clears the collection before adding its id, so only the last
        /// step's fournisseur remains: the path [F1, F2] leaves {F2}. A step of any other type
        /// throws.
        /// </summary>
        public override FluxAutoSocieteQuery Apply(FluxAutoSocieteQuery lotQuery)
        {
            var result = new FluxAutoSocieteQuery(lotQuery);
            foreach (var item in m_Path)
            {
                if (item.VentilationType == FluxAutoVentilationType.Fournisseur)
                {
                    result.FournisseurCollection.Clear();
                    result.FournisseurCollection.Add((Fournisseur)item.Id);
                }
                else
                {
                    throw new Exception( string.Format( "Unknown ventilationtype {0} {1}", item.VentilationType, item.Id ) );
                }
            }
            return result;
        }

        /// <summary>
        /// With an empty path, rootChildren is returned unchanged. Otherwise "Liste complète" takes
        /// PathIndex 0 and each step is nested below the previous one with the next index. The
        /// children of the deepest node are returned so the group is appended there.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0)
                return rootChildren;
            var instanceData = InstanceData.Instance;

            var pathIndex = 0;

            VentilateurNode<FluxAutoVentilationType> next = new VentilateurNode<FluxAutoVentilationType>(m_Command)
                                                            {
                                                                Text = "Liste complète",
                                                                IsExpanded = true,
                                                                PathIndex = pathIndex++
                                                            };
            rootChildren.Add(next);
            foreach (var item in m_Path)
            {
                var nextMirror = new VentilateurNode<FluxAutoVentilationType>(m_Command)
                                     {
                                         NodeId = item,
                                         IsExpanded = true,
                                         PathIndex = pathIndex++
                                     };
                // Id must be a Fournisseur for the cast to succeed; its label comes from the
                // instance's fournisseur table.
                if (item.VentilationType == FluxAutoVentilationType.Fournisseur)
                {
                    nextMirror.Text = instanceData.Systeme.Fournisseur.GetLibelle((Fournisseur) item.Id);
                }
                else
                {
                    throw new Exception(string.Format("Unknown ventilationtype {0} {1}", item.VentilationType, item.Id));
                }
                next.Children.Add(nextMirror);
                next = nextMirror;
            }
            return next.Children;
        }

        /// <summary>
        /// Items is cleared before the null check, so a null ventilator leaves the tree empty.
        /// </summary>
        public override void Reload(FluxAutoVentilateur ventilator)
        {
            ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();

            if (ventilator == null)
                return;

            rootChildren = AddExistingVentilationPath(rootChildren);

            SynoVex.Welnolia.Refonte.ClientLayer.InstanceData instanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance;

            // Labels read "libellé (count)", so a fournisseur with Count 3 is shown as its libellé
            // followed by " (3)".
            AppendVentilateurNode(
                m_Command, 
                rootChildren, 
                ventilator.TotalCount, 
                FluxAutoVentilationType.Fournisseur,
                ventilator.Fournisseur,
                "Fournisseur", 
                "Fournisseurs",
                item => instanceData.Systeme.Fournisseur.GetLibelle(item.Id) + " (" + item.Count + ")");
        }
    }
}
