/*
 * Turns a path of breakdown steps into search filters and rebuilds the breakdown tree shown for a
 * control search. Apply copies the query and adds the id of each step in m_Path to the Marque or
 * Série filter list. Reload clears Items, rebuilds the chain of already chosen steps through
 * AddExistingVentilationPath, and then appends Marque and Série groups under the deepest step,
 * using the result tree's counts.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.RechercheControle;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.RechercheControle
{
	public class RechercheControleVentilateurViewModel : VentilateurViewModel<VentilationType, RechercheControleQuery, RechercheControleResultTree>
	{
		public RechercheControleVentilateurViewModel(RechercheControleQuery query) : base(query) { }

		public override RechercheControleQuery Apply(RechercheControleQuery enregistrementQuery)
		{
			RechercheControleQuery result = new RechercheControleQuery(enregistrementQuery);

			foreach (VentilateurNodeId<VentilationType> node in m_Path)
				switch (node.VentilationType)
				{
					case VentilationType.IdMarque:
						// Each step's Id is read through a cast to IdLibelle<int> and added to the
						// filter list for its type.
						result.VentilationIdMarque.Add(((IdLibelle<int>) node.Id).Id);
						break;

					case VentilationType.IdSerie:
						result.VentilationIdSerie.Add(((IdLibelle<int>) node.Id).Id);
						break;

					// Only IdMarque and IdSerie steps are understood; any other type raises an
					// exception naming the type and id.
					default: throw new Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
				}

			return result;
		}

	    private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
	    {
	        // With no steps chosen, new groups attach straight to the top level.
	        if (m_Path.Count == 0)
	            return rootChildren;

	        InstanceData constants = InstanceData.Instance;
	        int pathIndex = 0;

	        // Path indexes run from 0 for this "Liste complète" node to n for the last of n steps;
	        // for example, the path [Marque 5, Série 8] gives 0, 1 and 2, each node nested in the
	        // previous one.
	        VentilateurNode<VentilationType> root = new VentilateurNode<VentilationType>(m_Command)
	        {
	            Text = "Liste complète",
	            IsExpanded = true,
	            PathIndex = pathIndex++
	        };

            rootChildren.Add(root);

	        foreach (VentilateurNodeId<VentilationType> node in m_Path)
	        {
	            VentilateurNode<VentilationType> stepNode = new VentilateurNode<VentilationType>(m_Command)
	            {
	                NodeId = node,
	                IsExpanded = true,
	                PathIndex = pathIndex++
	            };

	            switch (node.VentilationType)
	            {
	                case VentilationType.IdMarque:
	                    using (ServiceHolder<IMarqueService> client = ServiceFactory.CreateService<IMarqueService>())
	                    {
	                        int idMarque = ((IdLibelle<int>) node.Id).Id;
	                        // Id 0 gets a fixed placeholder label without a service call; other
	                        // ids are labelled from the service's result keyed by that id.
	                        stepNode.Text = idMarque == 0 ? "«Aucun marque»" : client.Proxy.GetFormeLongueReferenceActive(new[] {idMarque})[idMarque];
	                    }

	                    break;

	                case VentilationType.IdSerie:
	                    using (ServiceHolder<ISerieService> client = ServiceFactory.CreateService<ISerieService>())
	                    {
	                        int idSerie = ((IdLibelle<int>) node.Id).Id;

	                        // The label is element 1 of the array the service returns for this id.
	                        stepNode.Text = idSerie == 0 ? "«Aucune série»" : client.Proxy.GetIssnTitresAutorites(new[] {idSerie})[idSerie][1];
	                    }

	                    break;

	                default:
	                    throw new Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
	            }

	            root.Children.Add(stepNode);
	            // Moves down one level, so the next step nests under this one.
	            root = stepNode;
	        }

	        // Returns the deepest step's children, so Reload attaches the new groups below the
	        // last chosen step.
	        return root.Children;
	    }

	    public override void Reload(RechercheControleResultTree resultTree)
	    {
	        ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();

	        // A null tree leaves Items empty, including the path.
	        if (resultTree == null)
	            return;

	        rootChildren = AddExistingVentilationPath(rootChildren);

	        // Each group is added only when its ventilator has entries; labels read "libellé
	        // (count)", with id 0 shown as the placeholder.
	        if (resultTree.MarqueVentilator != null && resultTree.MarqueVentilator.Count > 0)
	        {
	            AppendVentilateurNode(m_Command, rootChildren, resultTree.EnregistrementsCount, VentilationType.IdMarque, resultTree.MarqueVentilator, "Marque", "Marques",
					 marque => string.Format("{0} ({1})", marque.Id.Id == 0 ? "«Aucun marque»" : marque.Id.Libelle, marque.Count));
	        }

	        if (resultTree.SerieVentilator != null && resultTree.SerieVentilator.Count > 0)
	        {
	            AppendVentilateurNode(m_Command, rootChildren, resultTree.EnregistrementsCount, VentilationType.IdSerie, resultTree.SerieVentilator, "Série", "Séries",
					 serie => string.Format("{0} ({1})", serie.Id.Id == 0 ? "«Aucune série»" : serie.Id.Libelle, serie.Count));
	        }
	    }
	}
}
