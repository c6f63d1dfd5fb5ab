/*
 * Two screen view models, one for ONIX import reports and one for pending movements, each pair a
 * searchable list with a breakdown panel and a detail tab that pages through the list's rows. The
 * constructor wires the list, breakdown and search-completion events, registers both tabs, gives
 * the query view model its search callback and runs a first search. Every search clears the
 * selected detail and the breakdown before it sets the sort order. Returning to the list tab saves
 * the selected row and refreshes the list, and the next completed search reselects that row.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public partial class ImportAccesViewModel : AccessViewModel<ImportQueryViewModel, Search.ImportONIX.ImportQuery>
	{
		private class ImportFicheListViewModel : FicheListViewModel
		{
			public ImportFicheListViewModel(CommonListViewModel resultList)
				: base(resultList)
			{
			}
			/// <summary>
			/// Ne sais pas pourquoi ca marche pour les détails d'items de ventilateur
			/// indispensable pour afficher fiche en cours de création
			/// </summary>
			public bool DesactivateAutoFocusInProgressWindow
			{
				get { return true; }
			}

			public override string PagerPrefix
			{
				get { return "Imports"; }
			}

			/// <summary>
			/// Turns a one-based fiche position into a zero-based list row, so position 3 reads row
			/// 2; a null row yields no fiche.
			/// </summary>
			protected override object GetSelectedFiche(int selectedFicheIndex)
			{
				var item = ((ImportListViewModel)m_ResultList)[selectedFicheIndex - 1];

				if (item != null)
					return FindOrCreate(item.EntiteReference);

				return null;
			}

			/// <summary>
			/// Asks the shared entity cache for an edit view model for this reference and passes a
			/// factory that builds one from the reference.
			/// </summary>
			public static ImportEditViewModel FindOrCreate(EntiteReference entiteReference)
			{
				return EntiteViewModelCache.Instance.FindOrCreate<ImportEditViewModel>(entiteReference, er => new ImportEditViewModel(er), true);
			}
		}
	}

	public partial class ImportAccesViewModel : AccessViewModel<ImportQueryViewModel, Search.ImportONIX.ImportQuery>
	{
		private readonly ImportListWithVentilateur m_ListWithVentilateur;
		private readonly FicheListViewModel m_FicheList;

		/// <summary>
		/// Row index to reselect after the next completed search; -1 means nothing is pending.
		/// </summary>
		private int m_OldListSelectedIndex = -1;
		public ImportAccesViewModel()
			: base(ImportAccesContentType.LIST, new ImportQueryViewModel(new Search.ImportONIX.ImportQuery()))
		{
			Title = "Import - Rapport ONIX";

			m_ListWithVentilateur = new ImportListWithVentilateur(Query.Model);
			m_ListWithVentilateur.List.OpenLink += List_OpenLink;
			m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

			m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

			m_FicheList = new ImportFicheListViewModel(m_ListWithVentilateur.List);

			SetTab(ImportAccesContentType.LIST, m_ListWithVentilateur);
			SetTab(ImportAccesContentType.IMPORTEDIT, m_FicheList);

			Tabs.PropertyChanged += This_PropertyChanged;
			// The query view model's Enter command calls this callback, so pressing Enter starts a
			// search.
			Query.RequestSearch = Search;
			// Runs once at construction so the list is filled before the user enters any criteria.
			InternalSearch();
		}

		protected override void InternalSearch()
		{
			InvalidateSelectedFiche();
			m_ListWithVentilateur.Ventilateur.Clear();

			// Client-side view sort by file id; it is cleared first so that repeated searches do
			// not pile up sort descriptions.
			var sorts = m_ListWithVentilateur.List.List.SortDescriptions;
			sorts.Clear();
			sorts.Add(new SortDescription("IdFichier", ListSortDirection.Ascending));

			// Server-side sort sent with the search, ascending by import time.
			m_ListWithVentilateur.List.Sort = new[]
			{
				new Search.SortParam<Search.ImportONIX.ImportOrderBy>
				{ Sort = ImportOrderBy.QuandImport, Descending = false }
			};

			m_ListWithVentilateur.Search(Query.Model);
		}

		protected override void InvalidateSelectedFiche()
		{
			m_FicheList.SelectedFiche = null;
		}

		protected override void Reinit()
		{
			// If another tab was showing, this change fires the tab handler, which saves the row
			// index and refreshes the list; the fresh search runs after the base reset.
			Tabs.SelectedTab = ImportAccesContentType.LIST;

			base.Reinit();

			InternalSearch();
		}

		public void List_SearchCompleted()
		{
			// Reselects the row only once, then resets the marker so that later searches leave the
			// selection alone.
			if (m_OldListSelectedIndex != -1)
			{
				m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
				m_OldListSelectedIndex = -1;
			}
		}

		private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedTab")
			{
				if (Tabs.SelectedTab == ImportAccesContentType.LIST)
				{
					// Remembers the current row so that List_SearchCompleted can reselect it once
					// the results come back.
					m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
					m_ListWithVentilateur.List.RefreshList();
				}
				else
				{
					// Leaving the list for the detail tab collapses the query panel.
					IsQueryExpanded = false;
				}
			}
		}
	}

	public partial class MouvementAccesViewModel : AccessViewModel<MouvementQueryViewModel, Search.ImportONIX.MouvementQuery>
	{
		private class MouvementFicheListViewModel : FicheListViewModel
		{
			private MouvementActionViewModel lastMouvementAction;

			public MouvementFicheListViewModel(CommonListViewModel resultList)
				: base(resultList)
			{
			}
			/// <summary>
			/// Ne sais pas pourquoi ca marche pour les détails d'items de ventilateur
			/// indispensable pour afficher fiche en cours de création
			/// </summary>
			public bool DesactivateAutoFocusInProgressWindow
			{
				get { return true; }
			}

			public override string PagerPrefix
			{
				get { return "Mouvements"; }
			}

			/// <summary>
			/// Builds a new action view model for the movement at the one-based position. It first
			/// detaches the handler from the previous action so that an old action cannot move the
			/// pager. A null row leaves no current action.
			/// </summary>
			protected override object GetSelectedFiche(int selectedFicheIndex)
			{
				var item = ((MouvementListViewModel)m_ResultList)[selectedFicheIndex - 1];

				if (lastMouvementAction != null)
					lastMouvementAction.PropertyChanged -= MouvementAction_PropertyChanged;

				if (item != null)
				{
					lastMouvementAction = new MouvementActionViewModel(item.Content.IdMouvement);
					lastMouvementAction.PropertyChanged += MouvementAction_PropertyChanged;
				}
				else
				{
					lastMouvementAction = null;
				}

				return lastMouvementAction;
			}

			private void MouvementAction_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				// Moves to the next fiche only when ActionDone turns true, so the user steps
				// through pending movements one after another.
				if (e.PropertyName == "ActionDone" && lastMouvementAction.ActionDone)
					GotoNextFiche();
			}
		}
	}

	public partial class MouvementAccesViewModel : AccessViewModel<MouvementQueryViewModel, Search.ImportONIX.MouvementQuery>
	{
		private readonly MouvementListWithVentilateur m_ListWithVentilateur;
		private readonly FicheListViewModel m_FicheList;

		private int m_OldListSelectedIndex = -1;
		public MouvementAccesViewModel()
			: base(MouvementAccesContentType.LIST, new MouvementQueryViewModel(new Search.ImportONIX.MouvementQuery()))
		{
			Title = "Import - Mouvement en attente";

			m_ListWithVentilateur = new MouvementListWithVentilateur(Query.Model);
			m_ListWithVentilateur.List.OpenLink += List_OpenLink;
			m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

			m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

			m_FicheList = new MouvementFicheListViewModel(m_ListWithVentilateur.List);

			SetTab(MouvementAccesContentType.LIST, m_ListWithVentilateur);
			SetTab(MouvementAccesContentType.MOUVEMENTACTION, m_FicheList);

			Tabs.PropertyChanged += This_PropertyChanged;
			Query.RequestSearch = Search;
			InternalSearch();
		}

		protected override void InternalSearch()
		{
			InvalidateSelectedFiche();
			m_ListWithVentilateur.Ventilateur.Clear();

			var sorts = m_ListWithVentilateur.List.List.SortDescriptions;
			sorts.Clear();
			sorts.Add(new SortDescription("IdFichier", ListSortDirection.Ascending));

			// Server-side sort by digital EAN, ascending, while the view still sorts by file id.
			m_ListWithVentilateur.List.Sort = new[]
			{
				new Search.SortParam<Search.ImportONIX.MouvementOrderBy>
				{ Sort = MouvementOrderBy.EANNumerique, Descending = false }
			};

			m_ListWithVentilateur.Search(Query.Model);
		}

		protected override void InvalidateSelectedFiche()
		{
			m_FicheList.SelectedFiche = null;
		}

		protected override void Reinit()
		{
			// Same order as the import screen: list tab first, then the base reset, then a fresh
			// search.
			Tabs.SelectedTab = MouvementAccesContentType.LIST;

			base.Reinit();

			InternalSearch();
		}

		public void List_SearchCompleted()
		{
			if (m_OldListSelectedIndex != -1)
			{
				m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
				m_OldListSelectedIndex = -1;
			}
		}

		private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedTab")
			{
				if (Tabs.SelectedTab == MouvementAccesContentType.LIST)
				{
					m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
					m_ListWithVentilateur.List.RefreshList();
				}
				else
				{
					IsQueryExpanded = false;
				}
			}
		}
	}
}
