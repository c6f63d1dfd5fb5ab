/*
 * Drives a faceted drill-down over a MatiereQuery. The path m_Path stores the facet values chosen
 * so far. Apply turns that path into filters on a new query. Reload rebuilds the tree in two
 * stages: first a breadcrumb chain of the chosen path, then, under its deepest node, facet groups
 * for category, composite, rapprochement and source, each with its counts. The same four
 * VentilationType cases appear in both switches, and an unknown type throws in either one.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Matiere;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class MatiereVentilateurViewModel : VentilateurViewModel<VentilationType, MatiereQuery, MatiereVentilator>
	{
		public MatiereVentilateurViewModel(MatiereQuery query)
			: base (query)
		{

		}
		
		public override MatiereQuery Apply(MatiereQuery matiereQuery)
		{
			// Every path filter is applied to this new query built from the argument.
			var result = new MatiereQuery(matiereQuery);

			foreach (var entry in m_Path)
			{
				switch (entry.VentilationType)
				{
					case VentilationType.IdCategorie:
						// Clearing first leaves only one category, so if the path has two category
						// entries the later one wins.
						result.IdCategorie.Clear();
						result.IdCategorie.Add((byte)entry.Id);
						break;
					case VentilationType.IsComposite:
						// For this type the cast requires Id to hold a bool.
						result.IsComposite = (bool)entry.Id;
						break;
					case VentilationType.IsRapproché:
						result.IsRapproché = (bool)entry.Id;
						break;
					case VentilationType.Source:
						result.SourceCollection.Clear();
						result.SourceCollection.Add((Constants.Global.Source)entry.Id);
						break;
					default:
						throw new Exception(string.Format("Unknown ventilationtype {0} {1}", entry.VentilationType, entry.Id));
			 }
			}

			return result;
		}

		private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
		{
			// With no path, the facet groups go directly under Items and no breadcrumb is added.
			if (m_Path.Count == 0)
			{
				return rootChildren;
			}

			var instanceData = ClientLayer.InstanceData.Instance;

			var pathIndex = 0;

			// The breadcrumb root gets PathIndex 0 and each path entry takes the next index, so a
			// two-entry path yields 0, 1 and 2.
			var rootNode = new VentilateurViewModel.VentilateurNode<VentilationType>(m_Command)
			{
				Text = "Liste complète",
				IsExpanded = true,
				PathIndex = pathIndex++
			};
			rootChildren.Add(rootNode);

			foreach (var entry in m_Path)
			{
				var node = new VentilateurViewModel.VentilateurNode<VentilationType>(m_Command)
				{
					NodeId = entry,
					IsExpanded = true,
					PathIndex = pathIndex++
				};

				switch (entry.VentilationType)
				{
					case VentilationType.IdCategorie:
						// Category 0 is shown as the no-category label instead of being looked up.
						node.Text = ((byte)entry.Id) == 0 ? "«Aucune catégorie»"
							: "Catégorie: " + instanceData.Matiere.GetCategorie((byte)entry.Id);
						break;
					case VentilationType.IsComposite:
						node.Text = ((bool)entry.Id) ? "Composite" : "Simple";
						break;
					case VentilationType.IsRapproché:
						node.Text = ((bool)entry.Id) ? "Rapproché" : "Non rapproché";
						break;
					case VentilationType.Source:
						node.Text = instanceData.Global.GetSource((Constants.Global.Source)entry.Id);
						break;
					default:
						throw new Exception(string.Format("Unknown ventilationtype {0} {1}", entry.VentilationType, entry.Id));
				}

				rootNode.Children.Add(node);
				// Each node becomes the parent of the next, so the path forms one descending
				// chain.
				rootNode = node;
			}

			// Returns the deepest node's children, so the facets hang below the last chosen value.
			return rootNode.Children;
		}


		public override void Reload(MatiereVentilator ventilator)
		{
			ICollection<VentilateurViewModel.VentilateurNodeBase> children = Items;
			// Items is emptied first, so a null ventilator leaves an empty tree.
			children.Clear();

			if (ventilator == null)
			{
				return;
			}

			children = AddExistingVentilationPath(children);

			var instanceData = ClientLayer.InstanceData.Instance;
			// Each group gets a singular and a plural title and a formatter; a category with 12
			// items shows as its name followed by "(12)". A null name falls back to the
			// no-category label.
			AppendVentilateurNode(m_Command, children, ventilator.TotalCount,
				VentilationType.IdCategorie,
				ventilator.IdCategorie,
				"Catégorie",
				"Catégories",
				(CountedId<byte> categorie) => string.Format("{0} ({1})",
					instanceData.Matiere.GetCategorie(categorie.Id) ?? "«Aucune catégorie»",
					categorie.Count));

			AppendVentilateurNode(m_Command, children, ventilator.TotalCount,
				VentilationType.IsComposite,
				ventilator.IsComposite,
				"Simple/Composite",
				"Simple/Composite",
				(CountedId<bool> isComposite) => string.Format("{0} ({1})", isComposite.Id ? "Composite" : "Simple", isComposite.Count));

			AppendVentilateurNode(m_Command, children, ventilator.TotalCount,
				VentilationType.IsRapproché,
				ventilator.IsRapproché,
				"Rapprochement",
				"Rapprochements",
				(CountedId<bool> isRapproché) => string.Format("{0} ({1})", isRapproché.Id ? "Rapproché" : "Non rapproché", isRapproché.Count));

			AppendVentilateurNode(m_Command, children, ventilator.TotalCount,
				VentilationType.Source,
				ventilator.Source,
				"Source",
				"Sources",
				(CountedId<byte> source) => string.Format("{0} ({1})", instanceData.Global.GetSource(source.Id), source.Count));

		}
	}
}
