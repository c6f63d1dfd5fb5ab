/*
 * Builds the pending-movements screen. Tab 0 shows the movement grid with its ventilation tree.
 * Tab 1 shows one record at a time, reading its rows from that same grid list. Every search clears
 * the selected record and the ventilation, resets the sort and searches with the form's query. A
 * search runs as soon as the screen is built and again after Reinit.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public class MouvementAccesViewModel : AccessViewModel<MouvementQueryViewModel, MouvementQuery>
	{
		private readonly MouvementListWithVentilateur m_ListWithVentilateur;
		private readonly FicheListViewModel m_FicheList;

		public MouvementAccesViewModel()
			: base(0, new MouvementQueryViewModel(new MouvementQuery()))
		{
			Title = "OBVOLIO - Mouvement en attente";
			m_ListWithVentilateur = new MouvementListWithVentilateur(Query.Model);
			m_ListWithVentilateur.List.OpenLink += List_OpenLink;
			m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
			m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

			m_FicheList = new MouvementFicheListViewModel(m_ListWithVentilateur.List);

			SetTab(0, m_ListWithVentilateur);
			SetTab(1, m_FicheList);

			Tabs.PropertyChanged += This_PropertyChanged;

			// The form's Enter command reaches the inherited Search through this delegate.
			Query.RequestSearch = Search;

			InternalSearch();
		}

		protected override void InternalSearch()
		{
			InvalidateSelectedFiche();

			m_ListWithVentilateur.Ventilateur.Clear();

			// The grid is told IdFichier ascending, while the server is asked for QuandImport
			// ascending.
			SortDescriptionCollection descriptions = m_ListWithVentilateur.List.List.SortDescriptions;

			descriptions.Clear();
			descriptions.Add(new SortDescription("IdFichier", ListSortDirection.Ascending));

			m_ListWithVentilateur.List.Sort = new[]
			{
				new SortParam<MouvementOrderBy>()
				{
					Sort = MouvementOrderBy.QuandImport,
					Descending = false,
				},
			};

			m_ListWithVentilateur.Search(Query.Model);
		}

		protected override void InvalidateSelectedFiche()
		{
			m_FicheList.SelectedFiche = null;
		}

		protected override void Reinit()
		{
			// Returns to the grid tab before the form is cleared and the search runs again.
			Tabs.SelectedTab = 0;

			base.Reinit();
			InternalSearch();
		}

		public void List_SearchCompleted()
		{
		}

		void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Leaving the grid tab collapses the query panel; coming back to it does not reopen
			// it.
			if (e.PropertyName == "SelectedTab" && Tabs.SelectedTab != 0)
			{
				IsQueryExpanded = false;
			}
		}

		#region MouvementFicheListViewModel

		private class MouvementFicheListViewModel : FicheListViewModel
		{
			public MouvementFicheListViewModel(CommonListViewModel resultList) : base(resultList)
			{
			}

			public bool DesactivateAutoFocusInProgressWindow
			{
				get { return true; }
			}

			public override string PagerPrefix
			{
				get { return "Mouvements"; }
			}

			protected override object GetSelectedFiche(int selectedFicheIndex)
			{
				MouvementListViewModel.MouvementLineViewModel currentLine
					= ((MouvementListViewModel)m_ResultList)[selectedFicheIndex - 1];
				// Building the record view calls the service at once; a missing line gives null.
				return currentLine != null ? new NoticeUnimarcViewModel(currentLine.Content.IdNotice) : null;
			}
		}
		#endregion
	}
}
