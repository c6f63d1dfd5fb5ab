/*
 * Drives the supplier breakdown beside the import list. Apply narrows a new query built from the
 * list query to the supplier chosen at each drill-down step. Reload rebuilds the breakdown tree,
 * first replaying the current drill-down path and then appending supplier counts. Supplier is the
 * only breakdown type handled, and any other type throws.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportVentilateurViewModel : VentilateurViewModel<ImportVentilationType, ImportQuery, ImportVentilateur>
	{
		public ImportVentilateurViewModel(ImportQuery query) : base(query) { }

		public override ImportQuery Apply(ImportQuery lotQuery)
		{
			var query = new ImportQuery(lotQuery);

			// Each supplier node clears the suppliers before adding its own, so with two such
			// nodes only the last one filters the query.
			foreach (var node in m_Path)
			{
				if (node.VentilationType == ImportVentilationType.Fournisseur)
				{
					query.FournisseurCollection.Clear();
					query.FournisseurCollection.Add(node.Id.ConvertTo<Fournisseur>());
				}
				else
					throw new Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
			}
			
			return query;
		}

		private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
		{
			if (m_Path.Count == 0)
			{
				return rootChildren;
			}
			else
			{
				var instanceData = ClientLayer.InstanceData.Instance;
				int pathIndex = 0;
				// The root node gets PathIndex 0 and each path node gets the next index: with one
				// supplier in the path the tree is root 0 then supplier 1, and the supplier's
				// children are returned so that new counts nest under it.
				var parent = new VentilateurNode<ImportVentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
				rootChildren.Add(parent);

				foreach (var node in m_Path)
				{
					var parentNode = new VentilateurNode<ImportVentilationType>(m_Command) { NodeId = node, IsExpanded = true, PathIndex = pathIndex++ };

					if (node.VentilationType == ImportVentilationType.Fournisseur)
						parentNode.Text = instanceData.Systeme.Fournisseur.GetLibelle(node.Id.ConvertTo<Fournisseur>());
					else
						throw new Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));

					parent.Children.Add(parentNode);
					parent = parentNode;
				}

				return parent.Children;
			}
		}

		public override void Reload(ImportVentilateur ventilator)
		{
			ICollection<VentilateurNodeBase> iChildren = Items;
			iChildren.Clear();

			// With no breakdown data the tree stays empty.
			if (ventilator == null)
				return;

			iChildren = AddExistingVentilationPath(iChildren);

			var instanceData = ClientLayer.InstanceData.Instance;

			// Each supplier entry shows its label followed by its count in parentheses, so a count
			// of 12 appears as " (12)" after the name.
			AppendVentilateurNode(m_Command, iChildren, ventilator.TotalCount, ImportVentilationType.Fournisseur, ventilator.Fournisseur, "Fournisseur", "Fournisseurs",
				item => instanceData.Systeme.Fournisseur.GetLibelle(item.Id) + " (" + item.Count + ")");
		}
	}
}
