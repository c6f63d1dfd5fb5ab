/*
 * Drives the lot search screen: a list tab showing query results with a ventilator, and a fiche
 * tab that opens the selected lot for editing. The constructor wires the query, list, ventilator
 * and tab events, then runs a first search. Creating a lot stores its new id in m_IdLotCreated;
 * the next search then resets the query and the sort, and when that search completes the first row
 * is opened in create mode on the fiche tab. Switching back to the list tab remembers the selected
 * row so List_SearchCompleted can reselect it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotAccesViewModel : AccessViewModel<LotRapideQueryViewModel, global::SynoVex.Welnolia.Refonte.Search.Lot.LotQuery>
    {
        private readonly LotListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;

        public ICommand CreerLotDocumentCommand { get; private set; }
        public ICommand CreerLotScanCommand { get; private set; }
        /// <summary>
        /// -1 when no creation is pending; set by CreateLot and reset in List_SearchCompleted.
        /// </summary>
        private int m_IdLotCreated = -1;
        /// <summary>
        /// Row index saved when returning to the list tab; -1 means there is nothing to restore.
        /// </summary>
        private int m_OldListSelectedIndex = -1;

        public LotAccesViewModel()
            : base(0, new LotRapideQueryViewModel(new Search.Lot.LotQuery()))
        {
            Title = "Lot";

            m_ListWithVentilateur = new LotListWithVentilator(Query.Model, false);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            m_FicheList = new LotFicheListViewModel(m_ListWithVentilateur.List);

            SetTab(TabList, m_ListWithVentilateur);
            SetTab(TabFiche, m_FicheList);

            CreerLotDocumentCommand = new DelegateCommand(CreerLotDocument, CanCreerLotDocument);
            CreerLotScanCommand = new DelegateCommand(CreerLotScan, CanCreerLotScan);

            Tabs.PropertyChanged += This_PropertyChanged;

            // Points the query panel's search request at Search, so the panel's searches run
            // through this screen.
            Query.RequestSearch = Search;
            Query.IsPanierVisible = CustomPrincipal.ClientIsInRole("Lot.List.All"); //reproduction du comportement d'avant: le bouton panier ne s'affiche que si l'utilisateur a lot.list.all (pas lot.list)
            InternalSearch();
        }

        /// <summary>
        /// The open fiche and the ventilator are cleared before each search so stale selections do
        /// not carry over into new results.
        /// </summary>
        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();

            //replacer le tri automatique par defaut (1er resultat).
            if (m_IdLotCreated != -1)
            {
                // After a creation, the query is reset and the sort is set to ascending IdLot both
                // in the view's SortDescriptions and in the sort parameters sent with the search,
                // so the display and the query agree.
                Query.Reinit();
                var sorts = this.m_ListWithVentilateur.List.List.SortDescriptions;
                sorts.Clear();
                sorts.Add(new SortDescription("IdLot", ListSortDirection.Ascending));
                m_ListWithVentilateur.List.Sort = new[] { new SortParam<LotOrderBy> { Sort = LotOrderBy.IdLot, Descending = false } };
            }

            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        protected override void Reinit()
        {
            // The list tab is selected first so the results of the reset search are shown in the
            // list.
            Tabs.SelectedTab = TabList;
            base.Reinit();
            InternalSearch();
        }

        /// <summary>
        /// CreateMode is cleared first so an ordinary search never opens a fiche in create mode.
        /// Example: after CreateLot, m_IdLotCreated holds the new id; this handler selects row 0,
        /// sets CreateMode, switches to the fiche tab and sets m_IdLotCreated back to -1.
        /// </summary>
        public void List_SearchCompleted()
        {
            (m_FicheList as LotFicheListViewModel).CreateMode = false;
            if (m_OldListSelectedIndex != -1)
            {
                m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
                m_OldListSelectedIndex = -1;
            }

            if (m_IdLotCreated != -1)
            {
                (m_FicheList as LotFicheListViewModel).CreateMode = true;
                m_ListWithVentilateur.List.SelectedIndex = 0;
                Tabs.SelectedTab = TabFiche;
                m_IdLotCreated = -1;
            }
        }

        /// <summary>
        /// Going back to the list saves the selected row before the list is refreshed and the fiche
        /// dropped; selecting any other tab collapses the query panel.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTab")
            {
                if (Tabs.SelectedTab == TabList)
                {
                    m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                    m_ListWithVentilateur.List.RefreshList();
                    InvalidateSelectedFiche();
                }
                else
                {
                    this.IsQueryExpanded = false;
                }
            }
        }

        private void CreerLotDocument()
        {
            CreateLot(1);
        }

        /// <summary>
        /// Both creation commands are enabled only while the list tab is selected.
        /// </summary>
        private bool CanCreerLotDocument()
        {
            return Tabs.SelectedTab == TabList;
        }

        private void CreerLotScan()
        {
            CreateLot(3);
        }

        private bool CanCreerLotScan()
        {
            return Tabs.SelectedTab == TabList;
        }

        /// <summary>
        /// The returned id is stored in m_IdLotCreated before InternalSearch runs, so both the
        /// search and its completion take the creation path. The circuit parameter defaults to
        /// null, and both commands pass only a category id, 1 or 3.
        /// </summary>
        private void CreateLot(byte idCategorie, string circuit = null)
        {
            using (var service = ServiceFactory.CreateService<ILotDomainService>())
                m_IdLotCreated = service.Proxy.CreateLot(idCategorie, null, null, null, null, null, circuit);
            InternalSearch();
        }

        /// <summary>
        /// Fiche list whose selected fiche is a LotEditViewModel built from the chosen row.
        /// </summary>
        private class LotFicheListViewModel : FicheListViewModel
        {
            public LotFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public bool DesactivateAutoFocusInProgressWindow { get { return true; } }

            public override string PagerPrefix { get { return "Lots"; } }

            public bool CreateMode { get; set; }

            /// <summary>
            /// selectedFicheIndex is one-based, so index 1 reads row 0 of the result list; a
            /// missing row yields no fiche.
            /// </summary>
            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                var lotLine = ((LotListViewModel)m_ResultList)[selectedFicheIndex - 1];
                return lotLine != null ? new LotEditViewModel(lotLine.EntiteReference, CreateMode) : null;
            }
        }
    }
}
