/*
 * Drives the FluxAuto report screen: a query panel feeds a search whose results appear in a list
 * with a ventilation pane on tab 0, while tab 1 pages through the same results as record cards.
 * The constructor builds the query model, shares it with the list, and hands the list to the card
 * pager, so both tabs read the same result rows. Each search clears the ventilation and forces an
 * ascending IdFichier sort before querying. Returning to tab 0 refreshes the list and puts back
 * the row that was selected once the refreshed search completes.
 */
using System.ComponentModel;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels.FluxAuto;
using SynoVex.Utility;
using System.Collections.Generic;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoAccesViewModel: AccessViewModel<FluxAutoQueryViewModel,FluxAutoQuery>
    {
        readonly FluxAutoListWithVentilateur m_ListWithVentilateur;
        readonly FicheListViewModel m_FicheList;
        /// <summary>
        /// Row index to restore after the list refreshes; -1 means nothing is pending.
        /// </summary>
        int m_OldListSelectedIndex = - 1;

        public FluxAutoAccesViewModel():base(0, new FluxAutoQueryViewModel(new FluxAutoQuery()))
        {
            Title = "FluxAuto - Rapport";

            // The list is built on the same Query.Model object that InternalSearch later passes to
            // Search.
            m_ListWithVentilateur = new FluxAutoListWithVentilateur(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            // The card tab wraps the list's result rows rather than running its own query, so both
            // tabs show the same rows.
            m_FicheList = new FluxAutoFicheListViewModel(m_ListWithVentilateur.List);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            Tabs.PropertyChanged += This_PropertyChanged;

            // The inherited Search becomes the query panel's search callback.
            Query.RequestSearch = Search;
        }

        private class FluxAutoFicheListViewModel : FicheListViewModel
        {
            public FluxAutoFicheListViewModel(CommonListViewModel resultList) : base(resultList) { }

            public bool DesactivateAutoFocusInProgressWindow
            {
                get { return true; }
            }


            public override string PagerPrefix
            {
                get
                {
                    return "FluxAutos";
                }
            }

            /// <summary>
            /// selectedFicheIndex is 1-based: a value of 1 reads list row 0. Rows come from the
            /// shared result list, and a null row gives no card.
            /// </summary>
            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                FluxAutoListViewModel.FluxAutoLineViewModel lineViewModel = ((FluxAutoListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (lineViewModel != null)
                {
                    return FluxAutoFicheListViewModel.FindOrCreate(lineViewModel.EntiteReference);
                }

                return null;
            }
            /// <summary>
            /// Goes through EntiteViewModelCache, so a reference that was already opened gets its
            /// existing edit view model back; otherwise the factory builds a new one.
            /// </summary>
            public static FluxAutoEditViewModel FindOrCreate(EntiteReference entiteReference)
            {
                return EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new FluxAutoEditViewModel(er), true);
            }
        }

        protected override void InternalSearch()
        {
            // The selected card is dropped first so it cannot show a record from the previous
            // result set.
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            // The view's SortDescriptions and the Sort parameter sent with the search are both
            // reset to IdFichier ascending, so what is displayed matches the order requested.
            m_ListWithVentilateur.List.List.SortDescriptions.Clear();
            m_ListWithVentilateur.List.List.SortDescriptions.Add(new SortDescription("IdFichier", ListSortDirection.Ascending));
            m_ListWithVentilateur.List.Sort = new SortParam<FluxAutoOrderBy>[] { new SortParam<FluxAutoOrderBy>() {Sort = FluxAutoOrderBy.IdFichier, Descending = false} };
            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        { 
            m_FicheList.SelectedFiche = null;     
        }

        protected override void Reinit()
        {
            // Tab 0 is selected before the base reset and the new search run.
            Tabs.SelectedTab = 0;
            base.Reinit();
            InternalSearch();
        }
        public void List_SearchCompleted()
        {
            // Runs only when a tab switch stored an index. The index is cleared right after use so
            // later searches keep whatever the user selects.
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
                if (Tabs.SelectedTab == 0)
                {
                    // The current selection is saved before RefreshList because the refresh can
                    // change it; List_SearchCompleted restores it.
                    m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                    m_ListWithVentilateur.List.RefreshList();
                }
                else
                {
                    // Any other tab collapses the query panel.
                    IsQueryExpanded = false;
                }
            }
        }





    }
}
