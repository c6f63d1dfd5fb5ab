/*
 * Sets up the import report screen with two tabs: a result list paired with a ventilateur, and a
 * detail tab over that same list. The constructor builds a query that defaults to imports from the
 * last two months, wires the list events, registers the tabs, routes query search requests to
 * Search and runs a first search straight away. Each search clears the selected detail and the
 * ventilateur and forces an ascending sort by IdFichier before querying.
 */
using System;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class ImportAccesViewModel : AccessViewModel<ImportQueryViewModel, ImportQuery>
    {
        private readonly ImportListWithVentilateur m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;

        /// <summary>
        /// The minimum import time is DateTime.Now minus two months, taken once at construction;
        /// AddMonths clamps the day, so starting from a 31st gives the last day of a shorter month.
        /// </summary>
        public ImportAccesViewModel()
            : base(0, new ImportQueryViewModel(new ImportQuery { QuandImport = { Min = DateTime.Now.AddMonths(-2) } }))
        {
            Title = "Import - Rapport OBVOLIO";
            m_ListWithVentilateur = new ImportListWithVentilateur(this.Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;
            // The detail tab wraps the very list object of the first tab, so its pages follow the
            // rows that search loaded.
            m_FicheList = new ImportFicheListViewModel(m_ListWithVentilateur.List);

            // On les ajoute dans l'ordre des tabulations
            this.SetTab(0, m_ListWithVentilateur);
            // The indexes matter: This_PropertyChanged and Reinit both treat tab 0 as the list
            // tab.
            this.SetTab(1, m_FicheList);

            Tabs.PropertyChanged += This_PropertyChanged;

            Query.RequestSearch = Search;

            InternalSearch();
        }

        protected override void InternalSearch()
        {
            this.InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            // The view's sort descriptions and the sort sent with the query are both reset, so the
            // shown order and the fetched order agree on IdFichier ascending; a sort the user
            // chose is dropped on each search.
            var sortDescriptions = m_ListWithVentilateur.List.List.SortDescriptions;
            sortDescriptions.Clear();
            sortDescriptions.Add(new System.ComponentModel.SortDescription("IdFichier", System.ComponentModel.ListSortDirection.Ascending));
            m_ListWithVentilateur.List.Sort = new []{new Search.SortParam<ImportOrderBy>(){Sort = ImportOrderBy.IdFichier, Descending = false} };
            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        protected override void Reinit()
        {
            // The list tab is selected before the base reset and the new search, so results open
            // on the list.
            Tabs.SelectedTab = 0;
            base.Reinit();
            InternalSearch();
        }

        public void List_SearchCompleted()
        {

        }

        void This_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Leaving the list tab collapses the query panel; returning to tab 0 does not expand
            // it again.
            if (e.PropertyName == "SelectedTab" && Tabs.SelectedTab != 0)
            {
                IsQueryExpanded = false;
            }
        }

        /// <summary>
        /// Permet d'afficher les Imports sous forme de grille
        /// </summary>
        private class ImportFicheListViewModel : FicheListViewModel
        {
            public ImportFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public bool DesactivateAutoFocusInProgressWindow { get { return true; } }

            #region Properties

            public override string PagerPrefix
            {
                get { return "Imports"; }
            }

            #endregion

            #region Méthodes

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                var selectedLine = ((ImportListViewModel)m_ResultList)[selectedFicheIndex - 1];
                return null;
            }

            #endregion
        }
    }
}
