/*
 * Keeps one record of a shared result list on screen and follows that list's selected index. When
 * the list reports a new SelectedIndex while the view is active, or the view is activated with an
 * out-of-date record, a BackgroundWorker calls the subclass's GetSelectedFiche with the 1-based
 * index. The completion handler then stores the record together with the index it was loaded for.
 * The pager commands only move the selection on the result list, so each move comes back through
 * the PropertyChanged handler to start the load. IsLoading is shared by the load path and the
 * commands' can-execute checks, which turn navigation off while a load runs.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Shows one record at a time from a result list, loading it in the background when the
    /// selection changes while the view is active.
    /// </summary>
    public abstract class FicheListViewModel : TitledViewModel
    {
        /// <summary>
        /// Shared list: this view model reads and writes its SelectedIndex and reads its
        /// TotalCount, and it listens to the list's changes from the constructor on.
        /// </summary>
        protected readonly CommonListViewModel m_ResultList;
        /// <summary>
        /// One worker serves every load. RunWorkerAsync throws while the worker is busy, so a new
        /// load must first wait for the running one to end.
        /// </summary>
        private readonly BackgroundWorker m_BackgroundWorker;

        private ICommand m_GotoNextFicheCommand;
        private ICommand m_GotoPreviousFicheCommand;
        private ICommand m_GotoFicheCommand;
        private ICommand m_GotoFirstFicheCommand;
        private ICommand m_GotoLastFicheCommand;

        private bool m_IsActive;
        private bool m_IsLoading;

        /// <summary>
        /// Together with m_LoadedFicheIndex, this records which record is shown and for which
        /// index, and both feed NeedsToLoadFiche.
        /// </summary>
        private object m_LoadedFiche;
        private int? m_LoadedFicheIndex;

        /// <summary>
        /// Attempts 0 to 10 each sleep 100 ms, so about 1.1 s of waiting passes before attempt 11
        /// shows the error.
        /// </summary>
        private const int WaitForCancelSleepMillis = 100;
        private const int WaitForCancelMaxCount = 10;

        public abstract string PagerPrefix { get; }

        protected FicheListViewModel(CommonListViewModel resultList)
        {
            m_ResultList = resultList;
            m_ResultList.PropertyChanged += ResultList_PropertyChanged;
            // CancelAsync in AsyncLoadFiche throws unless cancellation support is switched on
            // here.
            m_BackgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
            m_BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            Title = "_Fiche";
        }

        private bool NeedsToLoadFiche
        {
            // A load is needed when nothing is loaded or the loaded record is not the one at the
            // current 1-based index.
            get { return m_LoadedFiche == null || m_LoadedFicheIndex != SelectedFicheIndex; }
        }

        /// <summary>
        /// Both fields end up null, so NeedsToLoadFiche is true afterwards even if the same index
        /// is selected again.
        /// </summary>
        private void ClearLoadedFiche()
        {
            m_LoadedFicheIndex = null;
            SelectedFiche = null;
        }

        public override void Activate()
        {
            base.Activate();
            m_IsActive = true;
            if (NeedsToLoadFiche)
            {
                // Catches up on selection changes that happened while the view was inactive.
                AsyncLoadFiche();
            }
        }

        public override void Deactivate()
        {
            // While inactive, selection changes only raise SelectedFicheIndex, and loading waits
            // for the next Activate.
            m_IsActive = false;
            base.Deactivate();
        }

        private void ResultList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                // SelectedFicheIndex has no field of its own and is computed from SelectedIndex,
                // so its change is raised by hand here.
                OnPropertyChanged("SelectedFicheIndex");
                if (m_IsActive)
                {
                    AsyncLoadFiche();
                }
            }
            else if (e.PropertyName == "TotalCount")
            {
                OnPropertyChanged("TotalCount");
            }
        }

        #region Query and control

        public int TotalCount
        {
            get { return m_ResultList.TotalCount; }
        }

        public object SelectedFiche
        {
            get { return m_LoadedFiche; }
            set
            {
                // Reference comparison: assigning the same object again raises no notification.
                if (value != m_LoadedFiche)
                {
                    m_LoadedFiche = value;
                    OnPropertyChanged("SelectedFiche");
                }
            }
        }

        #endregion

        #region Load fiche

        /// <summary>
        /// If a load is running it is cancelled once, then retried through the dispatcher every 100
        /// ms; after more than 10 retries the user is told to try again.
        /// </summary>
        private void AsyncLoadFiche(int count = 0)
        {
            if (IsLoading)
            {
                // Only the first attempt cancels the worker; later attempts just wait for it to
                // finish.
                if (count == 0)
                {
                    m_BackgroundWorker.CancelAsync();
                }
                else if (count > WaitForCancelMaxCount)
                {
                    UIVisualizerService.ShowError(MessageBoxReply.OK,
                                                "Processus déjà en cours", "Veuillez réessayer");
                    return;
                }
                // Blocks the calling thread while the cancellation is pending.
                Thread.Sleep(WaitForCancelSleepMillis);

                // The next attempt is queued instead of looping here, so the completed handler can
                // run in between and clear IsLoading.
                Dispatcher.CurrentDispatcher.BeginInvoke(
                    new Action(() => AsyncLoadFiche(count + 1)), DispatcherPriority.Normal);
                return;
            }

            // Setting this before starting makes any call that arrives while the worker runs take
            // the waiting path above.
            IsLoading = true;
            // The index is passed in, so the completed handler records which index the loaded
            // record belongs to.
            m_BackgroundWorker.RunWorkerAsync(SelectedFicheIndex);
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsLoading = false;
            // Makes WPF query the pager commands' can-execute again, since those checks depend on
            // IsLoading.
            CommandManager.InvalidateRequerySuggested();
            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de chargement");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Chargement annulé", null);
                }
                ClearLoadedFiche();
                // Once cleared the record always needs loading again, unless a retry run while the
                // message was shown has started the load already.
                if (e.Cancelled && m_IsActive && !IsLoading)
                {
                    AsyncLoadFiche();
                }
                return;
            }
            // The result is the pair built in BackgroundWorker_DoWork: first the index that was
            // loaded, then the record.
            var result = (Tuple<int, object>)e.Result;
            // Stores the index the worker loaded, not the current one, so NeedsToLoadFiche stays
            // true if the selection moved meanwhile.
            m_LoadedFicheIndex = result.Item1;
            SelectedFiche = result.Item2;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The index was fixed when the load started, so later
            // selection changes do not affect this run.
            var selectedFicheIndex = (int)e.Argument;
            var fiche = GetSelectedFiche(selectedFicheIndex);
            // Cancellation is checked only after GetSelectedFiche returns, so a cancelled load
            // still fetches its record and then drops it.
            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            e.Result = Tuple.Create(selectedFicheIndex, fiche);
        }

        public bool IsLoading
        {
            get { return m_IsLoading; }
            set
            {
                if (value != m_IsLoading)
                {
                    m_IsLoading = value;
                    OnPropertyChanged("IsLoading");
                }
            }
        }

        /// <summary>
        /// Called from the worker thread with the 1-based index, which is 0 when nothing is
        /// selected.
        /// </summary>
        protected abstract object GetSelectedFiche(int selectedFicheIndex);

        #endregion

        #region Pager

        /// <summary>
        /// The 1-based index of the selected fiche.
        /// </summary>
        public int SelectedFicheIndex
        {
            // SelectedIndex is 0-based; -1 for no selection gives 0 here.
            get { return m_ResultList.SelectedIndex + 1; }
            // The write goes through the result list, whose SelectedIndex notification then starts
            // the load. For example, setting 5 stores 4.
            set { m_ResultList.SelectedIndex = value - 1; }
        }

        protected void GotoNextFiche()
        {
            if (SelectedFicheIndex >= TotalCount)
            {
                return;
            }
            // A record that refuses to close, for instance with unsaved changes, blocks
            // navigation.
            var closableFiche = SelectedFiche as ClosableViewModel;
            if (closableFiche != null && !closableFiche.CanClose(true))
            {
                return;
            }
            // Only the list's selection changes here; the record is loaded later through
            // ResultList_PropertyChanged while the view is active.
            SelectedFicheIndex += 1;
        }

        private void GotoPreviousFiche()
        {
            if (SelectedFicheIndex <= 1)
            {
                return;
            }
            var closableFiche = SelectedFiche as ClosableViewModel;
            if (closableFiche != null && !closableFiche.CanClose(true))
            {
                return;
            }
            SelectedFicheIndex -= 1;
        }

        private void GotoFirstFiche()
        {
            // With no selection the index is 0, so this check does not return and the selection
            // moves to 1.
            if (SelectedFicheIndex == 1)
            {
                return;
            }
            var closableFiche = SelectedFiche as ClosableViewModel;
            if (closableFiche != null && !closableFiche.CanClose(true))
            {
                return;
            }
            SelectedFicheIndex = 1;
        }

        private void GotoLastFiche()
        {
            // With an empty list, TotalCount is 0 and no selection also gives 0, so this returns
            // at once.
            if (SelectedFicheIndex == TotalCount)
            {
                return;
            }
            var closableFiche = SelectedFiche as ClosableViewModel;
            if (closableFiche != null && !closableFiche.CanClose(true))
            {
                return;
            }
            // The target is TotalCount itself, because the index is 1-based. For example, with 8
            // records this sets SelectedIndex 7 on the list.
            SelectedFicheIndex = TotalCount;
        }

        private void GotoFiche(string selectedFicheIndexText)
        {
            int selectedFicheIndex;
            // Accepts only 1..TotalCount; text that does not parse, or the current index, does
            // nothing.
            if (int.TryParse(selectedFicheIndexText, out selectedFicheIndex) &&
                0 < selectedFicheIndex && selectedFicheIndex <= TotalCount && selectedFicheIndex != SelectedFicheIndex)
            {
                // The same close check as the other moves runs only after the text has passed
                // every range check.
                var closableFiche = SelectedFiche as ClosableViewModel;
                if (closableFiche != null && !closableFiche.CanClose(true))
                {
                    return;
                }
                SelectedFicheIndex = selectedFicheIndex;
            }
        }

        private bool CanGotoFiche(string selectedFicheIndexText)
        {
            if (IsLoading)
            {
                return false;
            }

            int selectedFicheIndex;
            // Unlike GotoFiche, this also accepts the current index, so the command is enabled for
            // it but running it changes nothing.
            return (int.TryParse(selectedFicheIndexText, out selectedFicheIndex)
                    && 0 < selectedFicheIndex && selectedFicheIndex <= TotalCount);
        }

        public ICommand GotoNextFicheCommand
        {
            get
            {
                if (m_GotoNextFicheCommand == null)
                {
                    // Built on first access and then reused, so every binding gets the same
                    // command instance.
                    m_GotoNextFicheCommand = new DelegateCommand(GotoNextFiche, () => !IsLoading && SelectedFicheIndex < TotalCount);
                }
                return m_GotoNextFicheCommand;
            }
        }

        public ICommand GotoPreviousFicheCommand
        {
            get
            {
                if (m_GotoPreviousFicheCommand == null)
                {
                    // For example, index 1 or no selection (index 0) disables the command, and so
                    // does a running load.
                    m_GotoPreviousFicheCommand = new DelegateCommand(GotoPreviousFiche, () => !IsLoading && SelectedFicheIndex > 1);
                }
                return m_GotoPreviousFicheCommand;
            }
        }

        public ICommand GotoFicheCommand
        {
            get
            {
                if (m_GotoFicheCommand == null)
                {
                    m_GotoFicheCommand = new DelegateCommand<string>(GotoFiche, CanGotoFiche, false);
                }
                return m_GotoFicheCommand;
            }
        }

        public ICommand GotoFirstFicheCommand
        {
            get
            {
                if (m_GotoFirstFicheCommand == null)
                {
                    // The same test as the previous command, because moving to the first record is
                    // pointless from index 1 or below.
                    m_GotoFirstFicheCommand = new DelegateCommand(GotoFirstFiche, () => !IsLoading && SelectedFicheIndex > 1);
                }
                return m_GotoFirstFicheCommand;
            }
        }

        public ICommand GotoLastFicheCommand
        {
            get
            {
                if (m_GotoLastFicheCommand == null)
                {
                    // For example, index 0 with TotalCount 3 enables the command, and running it
                    // jumps to 3.
                    m_GotoLastFicheCommand = new DelegateCommand(GotoLastFiche, () => !IsLoading && SelectedFicheIndex < TotalCount);
                }
                return m_GotoLastFicheCommand;
            }
        }

        #endregion
    }
}
