using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Registrations panel: a synchronous search for the first ten rows, plus a full search run
    /// once in the background when the complete list is requested.
    /// </summary>
    public class SyntheseEnregistrementListViewModel : ViewModelBase
    {
        /// <summary>
        /// The summary holds at most 10 rows; IsLargeList is true from 11 results upward.
        /// </summary>
        private const int MaxItemsInSummaryList = 10;

        private readonly EnregistrementListViewModel m_EnregistrementList;
        private bool m_ShowCompleteList;
        private readonly ObservableCollection<CommonLineViewModel<EnregistrementListData>> m_SummaryList;
        private ICommand m_ToggleCompleteListCommand;
        private bool m_SearchComplete;
        private bool m_IsSearching;
        private int m_TotalCount;
        private string m_Heading;

        public readonly EnregistrementQuery EnregistrementQuery;

        public SyntheseEnregistrementListViewModel(CommonListViewModel.OpenLinkDelegate openLink)
        {
            m_SummaryList = new ObservableCollection<CommonLineViewModel<EnregistrementListData>>();
            // The full list stays unlimited; only the summary list built in GenerateSummaryList is
            // capped.
            m_EnregistrementList = new EnregistrementListViewModel(false);
            if (openLink != null)
                m_EnregistrementList.OpenLink += openLink;
            EnregistrementQuery = EnregistrementQuery.CreateSingle();
            Heading = "Enregistrements";
        }

        /// <summary>
        ///     Lance la recherche pour obtenir les 10 premiers résultats, autrement dit le résumé du résultat de recherche
        ///     complet.
        /// </summary>
        public void GenerateSummaryList()
        {
            var list = new EnregistrementListViewModel(false, MaxItemsInSummaryList);
            // A priori, cette recherche est très rapide, donc elle doit se faire dans le thread de l'UI
            var result = list.Load(EnregistrementQuery);
            // The capped query still reports the full total, which is used to decide whether the
            // toggle is needed.
            TotalCount = result.TotalCount;
            list.Refresh(EnregistrementQuery, result);
            CopyToSummaryList(MaxItemsInSummaryList, list);
        }

        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; any exception comes back through e.Error in the completed
            // handler.
            e.Result = m_EnregistrementList.Load(EnregistrementQuery);
        }

        private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The search is marked complete even after a failure or cancel, so it is not started
            // again automatically.
            IsSearching = false;
            m_SearchComplete = true;
            // Forces WPF to re-evaluate commands whose availability depends on the search state.
            CommandManager.InvalidateRequerySuggested();
            if ((e.Error != null) || e.Cancelled)
            {
                if (e.Error != null)
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message,
                                             "Erreur de recherche");
                else
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                // After a failure the list and total are cleared rather than left holding stale
                // rows.
                m_EnregistrementList.Refresh(null, null);
                TotalCount = 0;
                return;
            }
            var result = (DataContracts.ResultList<EnregistrementListData>) e.Result;
            // On met d'abord le résultat de la recherche pour que EnregistrementList soit mis à jour.
            m_EnregistrementList.Refresh(EnregistrementQuery, result);
            TotalCount = result.TotalCount;
            // The summary is replaced only if the user is still asking for the complete list and
            // there are more than 10 rows.
            if (IsLargeList && ShowCompleteList)
                CopyToSummaryList(int.MaxValue, m_EnregistrementList);
        }

        public bool IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value == m_IsSearching) return;
                m_IsSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }

        public string Heading
        {
            get { return m_Heading; }
            set
            {
                if (value == m_Heading) return;
                m_Heading = value;
                OnPropertyChanged("Heading");
            }
        }

        public int TotalCount
        {
            get { return m_TotalCount; }
            set
            {
                if (value == m_TotalCount) return;
                m_TotalCount = value;
                OnPropertyChanged("TotalCount");
                // IsLargeList is derived from the total, so it is raised together with TotalCount.
                OnPropertyChanged("IsLargeList");
            }
        }
        
        private void StartFullSearch()
        {
            // Impossible d'appeler des méthodes asynchrones (ZeroMQ) depuis le thread UI car il y a SynchronizationContext
            // qui fait que l'envoi d'un message va échouer. Donc il faut passer par un thread tout à fait normal avec un
            // BackgroundWorker.
            if (!m_SearchComplete && !IsSearching)
            {
                IsSearching = true;
                var backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
                backgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
                backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        ///     Liste utilisée pour remplir le DataGrid dans l'onglet Enregistrements.
        /// </summary>
        /// <remarks>
        ///     Il faut faire une recherche complète. Le premier affichage va être le résultat des 10 premiers enregistrements et
        ///     en tâche de fond, une autre recherche pour obtenir les résultats complets va être lancée. C'est celle-ci qui va
        ///     effectivement remplir le DataGrid.
        /// </remarks>
        public EnregistrementListViewModel EnregistrementList
        {
            get
            {
                // Reading this property starts the full search, so binding the DataGrid is enough
                // to start it.
                StartFullSearch();
                return m_EnregistrementList;
            }
        }

        public bool ShowCompleteList
        {
            get { return m_ShowCompleteList; }
            set
            {
                if (value == m_ShowCompleteList) return;
                m_ShowCompleteList = value;
                OnPropertyChanged("ShowCompleteList");
                if (value)
                {
                    if (m_SearchComplete) // Est-ce que le résultat de la recherche complète est disponible ?
                        CopyToSummaryList(int.MaxValue, m_EnregistrementList);
                    else
                        StartFullSearch();
                }
                else
                    GenerateSummaryList();
            }
        }

        /// <summary>
        ///     Vrai si le nombre d'éléments dans la recherche est supérieur à MaxItemsInSummaryList.
        /// </summary>
        public bool IsLargeList
        {
            get { return TotalCount > MaxItemsInSummaryList; }
        }

        public ObservableCollection<CommonLineViewModel<EnregistrementListData>> SummaryList
        {
            get { return m_SummaryList; }
        }

        /// <summary>
        /// int.MaxValue copies every row; the counter check stops after maxItems rows.
        /// </summary>
        private void CopyToSummaryList(int maxItems, EnregistrementListViewModel enregistrementList)
        {
            m_SummaryList.Clear();
            if(enregistrementList.List != null)
            { 
                int counter = 0;
                foreach (var it in enregistrementList.List)
                {
                    m_SummaryList.Add(it.Data);
                    if(++counter >= maxItems) break;
                }
            }
        }

        public ICommand ToggleCompleteListCommand
        {
            get
            {
                if(m_ToggleCompleteListCommand == null)
                    m_ToggleCompleteListCommand = new DelegateCommand(() => ShowCompleteList = !ShowCompleteList);
                return m_ToggleCompleteListCommand;
            }
        }
    }
}
