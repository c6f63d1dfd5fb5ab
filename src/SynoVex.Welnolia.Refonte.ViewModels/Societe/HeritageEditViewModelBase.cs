/*
 * Builds a checkable tree of a company constellation (legal actors, commercial and editorial
 * departments, brands) and reads the checks back as included and excluded entity references.
 * ConstructTreeViewModel creates the nodes, sets their parents, then runs UpdateIncludedExcluded
 * once from the root. In multi-select mode a check flips the inclusion a node inherits, so a
 * checked node under an included ancestor becomes an exception. In single-select mode checking a
 * node clears all others. UpdateInclureExclure and GetEntiteReference read the result by walking
 * the tree from the root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class HeritageEditViewModelBase : ViewModelBase, IDataErrorInfo
	{
		/// <summary>
		/// One entity in the tree. m_IsIncluded and m_IsExcluded hold its effective state, derived
		/// from its own check and its parent's state. Prefix labels what checking this node means
		/// under that parent.
		/// </summary>
		public class HierarchyNodeViewModel : TreeViewItemViewModel
		{
			#region private members
			private bool m_CanBeChecked;
			internal bool m_IsIncluded;
			internal bool m_IsExcluded;
			private bool m_IsChecked;
			private string m_Prefix;

			public bool IsSingleSelect { get; private set; }
			#endregion

			#region public members
			public EntiteReferenceLibelle EntiteReferenceLibelle { get; private set; }

			public string TypeEntite { get; private set; }

			public string Prefix
			{
				get { return m_Prefix; }
				set
				{
					if (value != m_Prefix)
					{
						m_Prefix = value;
						OnPropertyChanged("Prefix");
					}
				}
			}

			public bool CanBeChecked
			{
				get { return m_CanBeChecked; }
				set
				{
					if (value != m_CanBeChecked)
					{
						m_CanBeChecked = value;
						OnPropertyChanged("CanBeChecked");
					}
				}
			}

			public bool IsChecked
			{
				get { return m_IsChecked; }
				set
				{
					if (value != m_IsChecked)
					{
						// Single-select: checking first clears every node from the root down, this
						// one included, and then stores the check. No inclusion state is
						// recomputed here, because collection reads only m_IsChecked in this mode.
						if (IsSingleSelect)
						{
							if (value)
							{
								var root = (HierarchyNodeViewModel) Root;
								root.IsChecked = false;
								root.UncheckDescendants();
							}

							m_IsChecked = value;
						}
						else
						{
							// Multi-select: this node and its whole subtree are recomputed from
							// the parent's effective state. A root acts as if its parent were
							// neither included nor excluded.
							m_IsChecked = value;

							bool included = false;
							bool excluded = false;

							var parent = (HierarchyNodeViewModel)Parent;
							if (parent != null)
							{
								included = parent.m_IsIncluded;
								excluded = parent.m_IsExcluded;
							}

							UpdateIncludedExcluded(included, excluded);
						}

						OnPropertyChanged("IsChecked");
					}
				}
			}
			#endregion

			public HierarchyNodeViewModel(EntiteReferenceLibelle entiteReferenceLibelle, bool isChecked, bool isSingleSelect)
			{
				IsSingleSelect = isSingleSelect;
				EntiteReferenceLibelle = entiteReferenceLibelle;

				TypeEntite = InstanceData.Instance.Global.GetTypeEntite(entiteReferenceLibelle.EntiteReference.IdTypeEntite);

				// The check is written to the field, bypassing the setter, so nothing is cleared
				// or propagated here. ConstructTreeViewModel sets the derived state afterwards.
				m_IsChecked = isChecked;
				CanBeChecked = true;
				Prefix = "";
			}

			/// <summary>
			/// Each node's state is its parent's state XOR its own check. Example: a checked root
			/// is included; an unchecked child inherits included; a checked child becomes excluded
			/// with prefix "Sauf "; a checked grandchild under it is included again with prefix
			/// "Mais avec ". Each parent passes at most one true flag, so no node ends up both
			/// included and excluded.
			/// </summary>
			internal void UpdateIncludedExcluded(bool included, bool excluded)
			{
				if (included)
				{
					m_IsIncluded = included ^ m_IsChecked;
					m_IsExcluded = excluded ^ m_IsChecked;

					if (!IsSingleSelect)
					{
						Prefix = "Sauf ";
					}
				}
				else if (excluded)
				{
					m_IsIncluded = included ^ m_IsChecked;
					m_IsExcluded = excluded ^ m_IsChecked;

					if (!IsSingleSelect)
					{
						Prefix = "Mais avec ";
					}
				}
				else
				{
					m_IsIncluded = m_IsChecked;
					m_IsExcluded = false;

					if (!IsSingleSelect)
					{
						Prefix = "";
					}
				}

				foreach (TreeViewItemViewModel child in Children)
					((HierarchyNodeViewModel) child).UpdateIncludedExcluded(m_IsIncluded, m_IsExcluded);
			}

			/// <summary>
			/// Multi-select: a checked node goes to inclure when its effective state is included,
			/// and to exclure otherwise. Unchecked nodes add nothing but are still walked.
			/// Single-select: a checked node is added and its subtree is skipped.
			/// </summary>
			internal void GetInclureExclureEntites(ICollection<EntiteReference> inclure, ICollection<EntiteReference> exclure)
			{
				if (m_IsChecked)
				{
					if (IsSingleSelect)
					{
						inclure.Add(EntiteReferenceLibelle.EntiteReference);
						return;
					}
					else
					{
						if (m_IsIncluded)
						{
							inclure.Add(EntiteReferenceLibelle.EntiteReference);
						}
						else
						{
							exclure.Add(EntiteReferenceLibelle.EntiteReference);
						}
					}
				}

				foreach (TreeViewItemViewModel child in Children)
					((HierarchyNodeViewModel)child).GetInclureExclureEntites(inclure, exclure);
			}

			/// <summary>
			/// Uses the IsChecked setter so each change is notified. In single-select mode
			/// unchecking does not recurse, so this loop supplies the depth.
			/// </summary>
			private void UncheckDescendants()
			{
				foreach (HierarchyNodeViewModel child in Children)
				{
					child.IsChecked = false;
					child.UncheckDescendants();
				}
			}
		}

		/// <summary>
		/// Type ids paired with an entity id to form the EntiteReference values that
		/// ConstructTreeViewModel builds and matches against the selection.
		/// </summary>
		private const byte TYPE_ENTITE_ACTEUR_JURIDIQUE = 4;
		private const byte TYPE_ENTITE_DEP_COMMERCIAL = 5;
		private const byte TYPE_ENTITE_DEP_EDITORIAL = 6;
		private const byte TYPE_ENTITE_MARQUE = 7;

		#region content members
		private readonly SocieteConstellation m_SocieteConstellation;
		private readonly bool m_IsSingleSelect;

		public IList<HierarchyNodeViewModel> Hierarchie { get; private set; }

		/// <summary>
		/// Requires a built tree in Hierarchie. Both collections are emptied first so they hold
		/// only the result of this walk.
		/// </summary>
		public void UpdateInclureExclure(
			ICollection<EntiteReference> inclure,
			ICollection<EntiteReference> exclure)
		{
			inclure.Clear();
			exclure.Clear();

			Hierarchie[0].GetInclureExclureEntites(inclure, exclure);
		}

		/// <summary>
		/// Single-select only. Throws InvalidOperationException unless exactly one distinct
		/// reference is included and none is excluded.
		/// </summary>
		public EntiteReference GetEntiteReference()
		{
			if (!m_IsSingleSelect)
			{
				throw new InvalidOperationException();
			}

			var inclure = new HashSet<EntiteReference>();
			var exclure = new HashSet<EntiteReference>();
			UpdateInclureExclure(inclure, exclure);
			if (inclure.Count != 1 || exclure.Count != 0)
			{
				throw new InvalidOperationException();
			}

			return inclure.Single();
		}
		#endregion

		#region IDataErrorInfo Members

		public virtual string Error
		{
			get
			{
				return null;
			}
		}

		public virtual string this[string columnName]
		{
			get
			{
				return null;
			}
		}
		#endregion

		protected HeritageEditViewModelBase(SocieteConstellation societeConstellation, bool isSingleSelect)
		{
			m_SocieteConstellation = societeConstellation;
			m_IsSingleSelect = isSingleSelect;
		}

		protected void ConstructTreeViewModel(EntiteReference inclure)
		{
			ConstructTreeViewModel(new []{ inclure }, null, false, false);
		}

		/// <summary>
		/// Returns without building when there is no constellation, leaving Hierarchie unset.
		/// Entities listed in inclure or exclure start checked. Whether each one ends up included
		/// or excluded then follows from its place in the tree, not from the list it came from.
		/// </summary>
		protected void ConstructTreeViewModel(IEnumerable<EntiteReference> inclure, IEnumerable<EntiteReference> exclure = null, bool excludeDC = false, bool disableDE = false)
		{
			if (m_SocieteConstellation == null)
			{
				return;
			}

			var selectedEntities = new HashSet<EntiteReference>(inclure);
			if (exclure != null)
			{
				selectedEntities.UnionWith(exclure);
			}

			var idAJtvivmDictionary = new Dictionary<int, HierarchyNodeViewModel>();

			// Acteurs
			foreach (var jan in m_SocieteConstellation.ActeurJuridiqueNodeList)
			{
				var acteurJuridiqueEntiteReferenceLabel = new EntiteReference(TYPE_ENTITE_ACTEUR_JURIDIQUE, jan.IdActeurJuridique);
				var tvivm = new HierarchyNodeViewModel(new EntiteReferenceLibelle(acteurJuridiqueEntiteReferenceLabel, jan.Libelle),
					selectedEntities.Contains(acteurJuridiqueEntiteReferenceLabel), m_IsSingleSelect) { IsExpanded = true };
				// Actors are keyed by id for the parent lookups below. A duplicate actor id makes
				// Add throw.
				idAJtvivmDictionary.Add(jan.IdActeurJuridique, tvivm);
			}

			// Liens relationnels
			foreach (LienRelationnel lr in m_SocieteConstellation.LienRelationnelList)
			{
				if (lr.IsHierarchique)
				{
					// Relation hierarchique
					var tvivmParent = idAJtvivmDictionary[lr.IdActeurJuridiqueParent];
					// An actor id missing from the dictionary throws KeyNotFoundException.
					idAJtvivmDictionary[lr.IdActeurJuridiqueEnfant].Parent = tvivmParent;
				}
			}

			// Single throws unless exactly one actor is left without a parent; that actor becomes
			// the root.
			var hivm = idAJtvivmDictionary.Values.Single(tvivm => tvivm.Parent == null);

			// Departements commerciaux
			if (!excludeDC)
			{
				foreach (var jdn in m_SocieteConstellation.DepartementCommercialNodeList)
				{
					// The reference uses the owning actor's id, so the selection matches a
					// commercial department by that id together with TYPE_ENTITE_DEP_COMMERCIAL.
					var departementCommercialEntiteReferenceLabel = new EntiteReference(TYPE_ENTITE_DEP_COMMERCIAL, jdn.ActeurJuridiqueNode.IdActeurJuridique);
					var tvivm = new HierarchyNodeViewModel(new EntiteReferenceLibelle(departementCommercialEntiteReferenceLabel, jdn.Libelle),
						selectedEntities.Contains(departementCommercialEntiteReferenceLabel), m_IsSingleSelect);
					tvivm.Parent = idAJtvivmDictionary[jdn.ActeurJuridiqueNode.IdActeurJuridique];
					tvivm.IsExpanded = true;
				}
			}

			// Departements editoriaux
			var idDEtvivmDictionary = new Dictionary<int, HierarchyNodeViewModel>();
			foreach (var jdn in m_SocieteConstellation.DepartementEditorialNodeList)
			{
				var departementEditorialEntiteReferenceLabel = new EntiteReference(TYPE_ENTITE_DEP_EDITORIAL, jdn.ActeurJuridiqueNode.IdActeurJuridique);
				var tvivm = new HierarchyNodeViewModel(new EntiteReferenceLibelle(departementEditorialEntiteReferenceLabel, jdn.Libelle),
					selectedEntities.Contains(departementEditorialEntiteReferenceLabel), m_IsSingleSelect)
					{
						Parent = idAJtvivmDictionary[jdn.ActeurJuridiqueNode.IdActeurJuridique],
						IsExpanded = true,
						CanBeChecked = !disableDE,
					};
				// Keyed by department id so brands can find their parent. When disableDE is set
				// these nodes still appear, but CanBeChecked is false.
				idDEtvivmDictionary.Add(jdn.IdDepartementEditorial, tvivm);
			}

			// Marques
			foreach (var mn in m_SocieteConstellation.MarqueNodeList)
			{
				var marqueEntiteReferenceLabel = new EntiteReference(TYPE_ENTITE_MARQUE, mn.IdMarque);
				var tvivm = new HierarchyNodeViewModel(new EntiteReferenceLibelle(marqueEntiteReferenceLabel, mn.Libelle),
					selectedEntities.Contains(marqueEntiteReferenceLabel), m_IsSingleSelect);
				// Brands come last so both dictionaries are complete. A brand goes under its
				// editorial department if it has one, and otherwise directly under its actor.
				if (mn.DepartementEditorialNode != null)
				{
					tvivm.Parent = idDEtvivmDictionary[mn.DepartementEditorialNode.IdDepartementEditorial];
				}
				else
				{
					tvivm.Parent = idAJtvivmDictionary[mn.ActeurJuridiqueNode.IdActeurJuridique];
				}
			}

			// Needed because the nodes were created without propagation. This sets every node's
			// effective state and prefix from the root down.
			hivm.UpdateIncludedExcluded(false, false);

			Hierarchie = new[] {hivm};
		}
	}
}
