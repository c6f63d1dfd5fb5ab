/*
 * Runs the lot scanning screen. It has two tabs: a result list paired with its ventilation tree,
 * and a detail view of the selected lot. The constructor wires list, tree, tab and query events to
 * this class and then runs a first search right away. Each search clears the selected detail,
 * refreshes the scan header on a BackgroundWorker, clears the tree and queries the list. When a
 * search returns exactly one lot, the screen switches to the detail tab by itself, unless
 * m_StopAutoTabFiche suppresses that switch once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.DataContracts;


namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class ScanAccesViewModel : AccessViewModel<LotScanneristeQueryViewModel, LotQuery>
    {
        private readonly LotListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;
        private ScanHeaderViewModel m_ScanHeader;
        private BackgroundWorker m_BackgroundWorker;
        /// <summary>
        /// Set when the user comes back to the list tab; it blocks the next automatic jump to the
        /// detail tab and is cleared after each completed search.
        /// </summary>
        bool m_StopAutoTabFiche;

        /// <summary>
        /// The query starts in scan mode. Event handlers are attached before the final
        /// InternalSearch, so the first search's completion already reaches List_SearchCompleted.
        /// </summary>
        public ScanAccesViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Lot, new LotScanneristeQueryViewModel(new LotQuery { IsScanMode = true }))
        {
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);

            m_StopAutoTabFiche = false;
            Title = "Scan";
            m_ListWithVentilateur = new LotListWithVentilator(this.Query.Model, true);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            m_FicheList = new LotFicheListViewModel(m_ListWithVentilateur.List, ScanHeaderRefresh);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);
            
            this.Tabs.PropertyChanged += Tabs_PropertyChanged;
            this.Query.RequestSearch += Query_RequestSearch;
            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
            // This assignment sets the RequestSearch delegate to Search right after the handler
            // above was attached.
            Query.RequestSearch = Search;

            InternalSearch();
        }

        void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // After a re-sort the first row is selected and the open detail is dropped, because it
            // may no longer match the selected row.
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }

        void Tabs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTab")
            {
                if (Tabs.SelectedTab == 0)
                {
                    // The flag is set before RefreshList. If that refresh ends in a search that
                    // finds a single lot, the view therefore stays on the list tab.
                    m_StopAutoTabFiche = true;
                    m_ListWithVentilateur.List.RefreshList();
                }
                else
                {
                    IsQueryExpanded = false;
                }
            }
        }
        /// <summary>
        /// When the worker is already busy the request is dropped, not queued, so several quick
        /// calls produce one header refresh.
        /// </summary>
        public void ScanHeaderRefresh()
        {
            if (m_BackgroundWorker.IsBusy)
            {
                return;
            }
            m_BackgroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Builds the new header on the worker thread and assigns the property there, so its change
        /// notice is also raised from that thread.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScanHeader = new ScanHeaderViewModel();
            
        }
        /// <summary>
        /// The detail is dropped first so that it does not show a lot from the previous result. The
        /// tree is cleared before the list search begins.
        /// </summary>
        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            ScanHeaderRefresh();
            m_ListWithVentilateur.Ventilateur.Clear();            
            m_ListWithVentilateur.Search(this.Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        protected override void Reinit()
        {
            // Going back to the list tab before the base reset and the new search puts the screen
            // in its starting state.
            Tabs.SelectedTab = 0;
            base.Reinit();
            InternalSearch();
        }

        public void Query_RequestSearch()
        {
            InternalSearch();
        }

        public void List_SearchCompleted()
        {
            // A single-lot result opens the detail tab directly. The flag is then cleared in every
            // case, so it suppresses only one completion.
            if (m_ListWithVentilateur.List.TotalCount == 1 && m_StopAutoTabFiche == false)
            {
                Tabs.SelectedTab = 1;
            }
            m_StopAutoTabFiche = false;
        }
        public ScanHeaderViewModel ScanHeader
        {
            get
            {
                return m_ScanHeader;
            }
            set 
            {
                if (m_ScanHeader != value)
                {
                    m_ScanHeader = value;
                    OnPropertyChanged("ScanHeader");
                }
            }
        }
       
        /// <summary>
        /// Detail pane for the scan screen. It opens each selected lot line as a scan editor and
        /// passes on the header refresh callback so that scans can update the header.
        /// </summary>
        private class LotFicheListViewModel : FicheListViewModel
        {
            private Action m_ScanHeaderRefresh;
            public LotFicheListViewModel(CommonListViewModel resultList, Action ScanHeaderRefresh)
                : base(resultList)
            {
                m_ScanHeaderRefresh = ScanHeaderRefresh;
            }
            public bool DesactivateAutoFocusInProgressWindow
            {
                get { return true; }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // The selected index is 1-based, so index 1 reads the first row of the list; a
                // null line gives no detail.
                LotListViewModel.LotLineViewModel lotLine = ((LotListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (lotLine != null)
                {
                    return new ScanEditViewModel(lotLine.EntiteReference, m_ScanHeaderRefresh);
                }
                return null;
            }

            public override string PagerPrefix
            {
                get { return "Lots"; }
            }
        }
    }
}
