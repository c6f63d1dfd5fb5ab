/*
 * Drives a print dialog: Print begins a print job, then on a background worker stamps each item of
 * the supplied sequence with the chosen send date, adds it to the job and reports percentage
 * progress. The completion callback ends or cancels the job depending on m_Cancelled, which both a
 * failed BeginPrint and Cancel set. It then closes the dialog with true only when printing
 * finished. PrintCommand is disabled while the background run is active, and Cancel either stops
 * the run or just closes the dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class EtiquettePrintDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly IEnumerable m_Enumerable;
        /// <summary>
        /// Total item count, used only as the divisor for progress; it is taken as given and not
        /// checked against the sequence.
        /// </summary>
        private readonly int m_Count;

        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private double m_ProgressPercentage;

        private string m_ErrorTip;
        private bool m_Cancelled;

        private ICommand m_CancelCommand;
        private ICommand m_PrintCommand;

        private DateTime m_When;

        public EtiquettePrintDialogViewModel(IEnumerable enumerable, int count)
        {
            this.m_Enumerable = enumerable;
            this.m_Count = count;

            // Cancellation support is needed for CancelAsync in Cancel; progress reports are
            // routed to BackgroundWorker_ProgressChanged.
            m_BackgroundProcess = new BackgroundProcessViewModel { WorkerSupportsCancellation = true, Progress = BackgroundWorker_ProgressChanged };

            When = DateTime.Now;
        }

        public DateTime When
        {
            get { return m_When; }
            set
            {
                if (m_When != value)
                {
                    m_When = value;
                    OnPropertyChanged("When");
                }
            }
        }

        /// <summary>
        /// Recomputed on every read, so it is the current moment at the time the binding evaluates
        /// it.
        /// </summary>
        public DateTime DateMin
        {
            get { return DateTime.Now; }
        }

        public string ErrorTip
        {
            get { return m_ErrorTip; }
            private set
            {
                if (value != m_ErrorTip)
                {
                    m_ErrorTip = value;
                    OnPropertyChanged("ErrorTip");
                }
            }
        }

        /// <summary>
        /// Returns false while a run is active; otherwise the text from Error decides and is also
        /// published as ErrorTip. Because Error returns null, printing is enabled whenever no run
        /// is active.
        /// </summary>
        private bool CanPrint()
        {
            if (m_BackgroundProcess.IsRunning) return false;

            var tip = Error;
            if (string.IsNullOrEmpty(tip))
                tip = null;
            ErrorTip = tip;
            return tip == null;
        }

        public ICommand PrintCommand
        {
            get
            {
                if (m_PrintCommand == null)
                    m_PrintCommand = new DelegateCommand(Print, CanPrint);
                return m_PrintCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                    m_CancelCommand = new DelegateCommand(Cancel);
                return m_CancelCommand;
            }
        }

        public void Print()
        {
            var boundFlowdocPrinting = Resolve<IBoundFlowdocPrinting>();
            // A false result from BeginPrint marks the job cancelled before the worker starts, so
            // the work skips all items and the completion callback calls CancelPrint.
            m_Cancelled = !boundFlowdocPrinting.BeginPrint(null);
            ProgressPercentage = 0;
            int prevProgressPercentage = 0;

            m_BackgroundProcess.Run(
                () =>
                {
                    if (m_Cancelled)
                        return;
                    var current = 0;
                    // Each element is cast to PanierEnvoisViewModel.PanierEnvoisLotViewModel; an
                    // element of another type throws InvalidCastException.
                    foreach (PanierEnvoisViewModel.PanierEnvoisLotViewModel item in m_Enumerable)
                    {
                        // The "d/M/yyyy" format drops leading zeros on day and month, and the
                        // slash becomes the current culture's date separator.
                        item.DateEnvoi = When.ToString("d/M/yyyy");
                        boundFlowdocPrinting.AddPrint(item);

                        current++;

                        // The 100L makes the multiplication long so it cannot overflow int;
                        // integer division truncates, e.g. 3 of 8 items gives 300 / 8 = 37.
                        var progressPercentage = (int)(100L * current / m_Count);
                        // Reports only when the whole percentage changes, so a large sequence
                        // sends no more than one report per percentage step.
                        if (progressPercentage != prevProgressPercentage)
                            m_BackgroundProcess.BackgroundWorker.ReportProgress(prevProgressPercentage = progressPercentage, current);
                        // Cancellation is checked after each item is added, so the item in
                        // progress is always completed first.
                        if (m_BackgroundProcess.BackgroundWorker.CancellationPending)
                            return;
                    }
                },
                () =>
                {
                    if (m_Cancelled)
                        boundFlowdocPrinting.CancelPrint();
                    else
                        boundFlowdocPrinting.EndPrint();

                    // The dialog result tells whether the print completed.
                    this.EndDialog(!m_Cancelled);
                });
        }

        private void BackgroundWorker_ProgressChanged(int progressPercentage, object userState)
        {
            ProgressPercentage = progressPercentage;
        }

        /// <summary>
        /// While running, cancellation is only requested: the worker stops after its current item
        /// and the completion callback cancels the job and closes the dialog with false. With no
        /// run active, the dialog closes at once.
        /// </summary>
        private void Cancel()
        {
            if (m_BackgroundProcess.IsRunning)
            {
                m_BackgroundProcess.BackgroundWorker.CancelAsync();
                m_Cancelled = true;
            }
            else
                this.EndDialog(false);
        }

        public double ProgressPercentage
        {
            get { return m_ProgressPercentage; }
            set
            {
                if (value != m_ProgressPercentage)
                {
                    m_ProgressPercentage = value;
                    OnPropertyChanged("ProgressPercentage");
                }
            }
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }

        /// <summary>
        /// Both IDataErrorInfo members return null, so no property ever reports a validation error.
        /// </summary>
        public string Error
        {
            get { return null; }
            
        }
        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
