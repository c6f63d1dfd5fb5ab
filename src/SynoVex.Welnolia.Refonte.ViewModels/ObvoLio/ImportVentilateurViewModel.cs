/*
 * Holds the ventilation tree for import searches. Reload clears the tree and, when a ventilator is
 * given, rebuilds the current path as nested expanded nodes under a full-list entry. Apply hands
 * back a new query built from the given one.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using System.Collections.Generic;
using Elc = SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public class ImportVentilateurViewModel : VentilateurViewModel<Elc.ImportVentilationType, ImportQuery, ImportVentilateur>
	{
		public ImportVentilateurViewModel(ImportQuery query) : base(query)
		{

		}

		public override ImportQuery Apply(ImportQuery query)
		{
			ImportQuery newQuery = new ImportQuery(query);

			foreach (VentilateurNodeId<Elc.ImportVentilationType> pathItem in m_Path)
			{
			}

			return newQuery;
		}

		private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
		{
			if (m_Path.Count == 0)
			{
				return rootChildren;
			}
			else
			{
				var instanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance;

				int pathIndex = 0;

				// With a path of two items, the root gets this node with PathIndex 0, its child
				// gets 1 and the grandchild gets 2.
				var inListNode = new VentilateurNode<Elc.ImportVentilationType>(m_Command)
				{
					Text = "Liste complète",
					IsExpanded = true,
					PathIndex = pathIndex++,
				};
				rootChildren.Add(inListNode);

				foreach (VentilateurNodeId<Elc.ImportVentilationType> pathItem in m_Path)
				{
					var child = new VentilateurNode<Elc.ImportVentilationType>(m_Command)
					{
						NodeId = pathItem,
						IsExpanded = true,
						PathIndex = pathIndex++,
					};

					inListNode.Children.Add(child);
					inListNode = child;
				}

				// Returns the deepest node's Children, so anything added next lands under the last
				// path level. With an empty path, the root collection is returned unchanged.
				return inListNode.Children;
			}
		}

		public override void Reload(ImportVentilateur ventilator)
		{
			ICollection<VentilateurNodeBase> children = Items;
			// The tree is cleared before the null check, so a null ventilator leaves it empty.
			children.Clear();

			if (ventilator == null)
			{
				return;
			}

			children = AddExistingVentilationPath(children);

			var instanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance;
		}
	}
}
