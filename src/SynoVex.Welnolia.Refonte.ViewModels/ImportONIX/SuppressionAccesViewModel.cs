/*
 * Drives the import-deletions screen. It has a query panel, a list with a breakdown on tab 0, and
 * on tab 1 a record detail view that pages through the same list. Every search clears the
 * breakdown, forces an ascending sort on IdEnregistrement and reruns with the query model. When
 * the user returns to tab 0, the selected row is saved, the list is refreshed, and the row is
 * selected again when the search completes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class SuppressionAccesViewModel : AccessViewModel<
        SuppressionQueryViewModel,
        SuppressionQuery
    >
    {
        private readonly SuppressionListWithVentilateur m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;
        /// <summary>
        /// -1 means no saved selection is waiting to be restored.
        /// </summary>
        private int m_OldListSelectedIndex = -1;

        public SuppressionAccesViewModel()
            : base( 0, new SuppressionQueryViewModel( new SuppressionQuery() ) )
        {
            Title = "Import - Suppressions";

            // Gets the same Query.Model instance the query panel edits.
            m_ListWithVentilateur = new SuppressionListWithVentilateur( Query.Model );
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            // The detail list is built over the result list, so both tabs show the same rows.
            m_FicheList = new SuppressionFicheListViewModel( m_ListWithVentilateur.List );

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            Tabs.PropertyChanged += This_PropertyChanged;
            // Search requests from the query panel go to the base Search method.
            Query.RequestSearch = Search;
            // Runs the first search during construction, before the screen is shown.
            InternalSearch();
        }

        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();

            m_ListWithVentilateur.Ventilateur.Clear();

            // sorting by number
            var sortDescriptions = m_ListWithVentilateur.List.List.SortDescriptions;
            // Any user sort is dropped, and the grid's sort descriptions and the Sort passed to
            // the service are both set to IdEnregistrement ascending.
            sortDescriptions.Clear();
            sortDescriptions.Add( new SortDescription("IdEnregistrement", System.ComponentModel.ListSortDirection.Ascending) );

            m_ListWithVentilateur.List.Sort = new[] {
                new SynoVex.Welnolia.Refonte.Search.SortParam<SuppressionOrderBy> { Sort = SuppressionOrderBy.IdEnregistrement, Descending = false }
            };

            m_ListWithVentilateur.Search( Query.Model );
        }

        protected override void InvalidateSelectedFiche()
        {
            // The detail tab is cleared so it does not show a row from the previous results.
            m_FicheList.SelectedFiche = null;
        }

        protected override void Reinit()
        {
            // Switches back to the list tab before the base reset and the new search.
            Tabs.SelectedTab = 0;
            base.Reinit();

            InternalSearch();
        }

        public void List_SearchCompleted()
        {
            // Restores the row saved when tab 0 was reselected, then resets the marker so later
            // searches do not reuse it.
            if ( m_OldListSelectedIndex != -1 ) {
                m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
                m_OldListSelectedIndex = -1;
            }
            // Sets the record-number box to focused after every completed search.
            Query.IsEnregistrementTextBoxFocused = true;
        }

        private void This_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if ( e.PropertyName == "SelectedTab" ) {
                if ( Tabs.SelectedTab == 0 ) {
                    // Saves the current row before RefreshList; List_SearchCompleted selects it
                    // again.
                    m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                    m_ListWithVentilateur.List.RefreshList();
                }
                else 
                    IsQueryExpanded = false;
            }
        }

        private class SuppressionFicheListViewModel
            : FicheListViewModel
        {

            private SuppressionSyntheseViewModel lastSuppressionSynthese;
            public SuppressionFicheListViewModel( CommonListViewModel resultList )
                : base( resultList )
            {

            }

            public bool DesactivateAutoFocusInProgressWindow
            {
                get { return true; }
            }

            public override string PagerPrefix {
                get {
                    return "Suppressions";
                }
            }

            /// <summary>
            /// selectedFicheIndex is 1-based, so record 1 reads list row 0. A null row leaves no
            /// detail to show.
            /// </summary>
            protected override object GetSelectedFiche( int selectedFicheIndex )
            {
                var line = ((SuppressionListViewModel)m_ResultList)[selectedFicheIndex-1];
                if ( line != null )
                {
                    lastSuppressionSynthese = new SuppressionSyntheseViewModel( line.Content );
                } else {
                    lastSuppressionSynthese = null;
                }
                return lastSuppressionSynthese;
            }

        }
    }
}
