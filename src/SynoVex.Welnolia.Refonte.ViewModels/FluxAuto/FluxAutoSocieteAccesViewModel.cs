/*
 * Builds a two-tab report screen. Tab 0 shows the search results with a Ventilateur breakdown, and
 * tab 1 shows the detail record for the row chosen in that result list. Searches start from the
 * query panel through Query.RequestSearch. Each search clears the current record and the
 * breakdown, sets ascending sort orders and then runs against the query model. Switching back to
 * tab 0 saves the list's selected index and refreshes the list. When the next search completes,
 * that index is put back and the saved value is reset to -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoSocieteAccesViewModel : AccessViewModel<FluxAutoSocieteQueryViewModel, FluxAutoSocieteQuery>
    {
        private readonly FluxAutoSocieteListWithVentilateur m_ListWithVentilateur;

        private readonly FicheListViewModel m_FicheList;

        public FluxAutoSocieteAccesViewModel()
            : base(0, new FluxAutoSocieteQueryViewModel(new FluxAutoSocieteQuery()))
        {
            Title = "FluxAuto Societe - Rapport";

            m_ListWithVentilateur = new FluxAutoSocieteListWithVentilateur(Query.Model);

            m_ListWithVentilateur.List.OpenLink += List_OpenLink;

            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            m_FicheList = new FluxAutoFicheListViewModel(m_ListWithVentilateur.List);

            // Tab 0 must hold the result list, because This_PropertyChanged and Reinit both treat
            // index 0 as the list tab.
            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            Tabs.PropertyChanged += new PropertyChangedEventHandler(This_PropertyChanged);

            Query.RequestSearch = Search;
        }

        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();

            // Two orders are set: the collection view is sorted by IdFichier, while the sort
            // parameter sent with the search orders by NomFichier, both ascending.
            m_ListWithVentilateur.List.List.SortDescriptions.Clear();
            m_ListWithVentilateur.List.List.SortDescriptions.Add(new System.ComponentModel.SortDescription("IdFichier", System.ComponentModel.ListSortDirection.Ascending));
            
            m_ListWithVentilateur.List.Sort = new[] { new SortParam<FluxAutoSocieteOrderBy> { Sort = FluxAutoSocieteOrderBy.NomFichier, Descending = false } };
            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        protected override void Reinit()
        {
            // Tab 0 is selected first so that This_PropertyChanged, if the selection changes,
            // saves the list index that List_SearchCompleted restores after the search below.
            Tabs.SelectedTab = 0;
            base.Reinit();
            InternalSearch();
        }
        // Permet de corriger le bug persistant de focus sur la tab en background
        private int m_OldListSelectedIndex = -1;

        public void List_SearchCompleted()
        {
            // -1 means no index is pending, so a search that does not follow a return to tab 0
            // keeps its own selection.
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
                    m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                    m_ListWithVentilateur.List.RefreshList();
                }
                else
                {
                    // Leaving the list tab collapses the query panel.
                    IsQueryExpanded = false;
                }
            }
        }

        private class FluxAutoFicheListViewModel : FicheListViewModel
        {
            public FluxAutoFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public Boolean DesactivateAutoFocusInProgressWindow { get { return true; } }

            public static FluxAutoSocieteEditViewModel FindOrCreate(EntiteReference entiteReference)
            {
                return EntiteViewModelCache.Instance.FindOrCreate(entiteReference, (EntiteReference er) => new FluxAutoSocieteEditViewModel(er), true);
            }

            public override string PagerPrefix
            {
                get
                {
                    return "FluxAutos";
                }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // The incoming index is 1-based, so an index of 1 reads the row at position 0. An
                // empty row yields null; otherwise the edit view model comes from the shared
                // cache.
                var data = (m_ResultList as FluxAutoSocieteListViewModel)[selectedFicheIndex - 1];
                return data == null ? null : FindOrCreate(data.EntiteReference);
            }
        }
    }
}
