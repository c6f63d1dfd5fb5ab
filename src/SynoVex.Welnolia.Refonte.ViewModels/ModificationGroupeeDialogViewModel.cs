/*
 * Runs a grouped modification dialog. The non-generic base owns the progress, the error tip and
 * the two commands, and it delegates validation to a content view model. The generic subclass runs
 * the content's steps on a background worker: PreProcess on the UI thread, then BeginModify,
 * Modify for each line and EndModify on the worker, and PostProcess when the worker completes.
 * Cancellation is allowed only while lines are still being modified; after the loop it is switched
 * off so that EndModify always finishes. The static Run overloads build the dialog and return true
 * only when the modification succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class ModificationGroupeeDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        readonly ModificationGroupeeContentViewModel m_Content;
        readonly BackgroundProcessViewModel m_BackgroundProcess;
        double m_ProgressPercentage;
        /// <summary>
        /// Set by Cancel and read by the completion step; protected so the subclass can reset it.
        /// </summary>
        protected bool m_Cancelled;
        /// <summary>
        /// Starts true; the subclass clears it once all lines have been modified.
        /// </summary>
        protected bool m_Cancellable;
        string m_ErrorTip;
        ICommand m_ModificationGroupeeCommand;
        ICommand m_CancelCommand;

        protected abstract bool CanCancel();
        protected abstract void Cancel();
        protected abstract void ModificationGroupee();

        public ModificationGroupeeDialogViewModel(ModificationGroupeeContentViewModel content)
        {
            m_Content = content;
            m_BackgroundProcess = new BackgroundProcessViewModel
            {
                WorkerSupportsCancellation = true,
                Progress = BackgroundWorker_ProgressChanged
            };
            m_Cancellable = true;
        }

        void BackgroundWorker_ProgressChanged(int progressPercentage, object userState)
        {
            ProgressPercentage = progressPercentage;
        }

        #region Interface de la Vue

        public double ProgressPercentage
        {
            get { return m_ProgressPercentage; }
            set { if (value != m_ProgressPercentage) { m_ProgressPercentage = value; OnPropertyChanged("ProgressPercentage"); } }
        }

        public ModificationGroupeeContentViewModel Content { get { return m_Content; } }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        public string ErrorTip
        {
            get { return m_ErrorTip; }
            private set { if (value != m_ErrorTip) { m_ErrorTip = value; OnPropertyChanged("ErrorTip"); } }
        }

        /// <summary>
        /// Refreshes ErrorTip on each re-query. It returns false while the worker runs, so the
        /// command cannot start twice.
        /// </summary>
        bool CanModificationGroupee()
        {
            if (m_BackgroundProcess.IsRunning)
                return false;

            var error = Error;
            if (string.IsNullOrEmpty(error))
                error = null;
            ErrorTip = error;
            return ErrorTip == null;
        }

        public ICommand ModificationGroupeeCommand
        {
            get
            {
                if (m_ModificationGroupeeCommand == null)
                    m_ModificationGroupeeCommand = new DelegateCommand(ModificationGroupee, CanModificationGroupee);
                return m_ModificationGroupeeCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                    m_CancelCommand = new DelegateCommand(Cancel, CanCancel);
                return m_CancelCommand;
            }
        }

        #endregion

        #region IDataErrorInfo Membres

        /// <summary>
        /// Both members forward to Content, so its rules decide whether the command is enabled.
        /// </summary>
        public string Error { get { return Content.Error; } }
        public string this[string columnName] { get { return Content[columnName]; } }

        #endregion

        public abstract class ModificationGroupeeContentViewModel : ViewModelBase, IDataErrorInfo
        {
            #region IDataErrorInfo Membres

            public abstract string Error { get; }
            public abstract string this[string columnName] { get; }

            #endregion
        }

        /// <summary>
        /// The two overloads differ only in the sequence's element type. Both treat a null dialog
        /// result as false.
        /// </summary>
        public static bool Run<T, U>(IEnumerable<T> enumerable, int count, ModificationGroupeeContentViewModel content, double? width = null, double? height = null)
            where T : CommonLineViewModel<U>
            where U : EntiteReferenceLibelle
        {
            return new ModificationGroupeeDialogViewModel<U>(enumerable, count, content).ExecuteDialog("ModificationGroupeeDialog", "ModificationGroupeeDialogView", "Modification groupée", width, height) ?? false;
        }

        public static bool Run<U>(IEnumerable<CommonLineViewModel<U>> enumerable, int count, ModificationGroupeeContentViewModel content, double? width = null, double? height = null)
            where U : EntiteReferenceLibelle
        {
            return new ModificationGroupeeDialogViewModel<U>(enumerable, count, content).ExecuteDialog("ModificationGroupeeDialog", "ModificationGroupeeDialogView", "Modification groupée", width, height) ?? false;
        }
    }

    public class ModificationGroupeeDialogViewModel<T> : ModificationGroupeeDialogViewModel where T : EntiteReferenceLibelle
    {
        /// <summary>
        /// Contract for the content. ModificationGroupee calls PreProcess, then BeginModify, Modify
        /// for each line and EndModify, then PostProcess with the cancel flag. PreProcess returning
        /// false aborts before anything starts.
        /// </summary>
        public abstract class ModificationGroupeeViewModel : ModificationGroupeeContentViewModel
        {
            public abstract void BeginModify(int count);
            public abstract void Modify(CommonLineViewModel<T> item);
            public abstract void EndModify();
            public abstract bool PostProcess(bool cancelled);
            public virtual bool PreProcess(int count)
            {
                return true;
            }
        }

        readonly IEnumerable m_Enumerable;
        readonly int m_Count;

        public ModificationGroupeeDialogViewModel(IEnumerable enumerable, int count, ModificationGroupeeContentViewModel content)
            : base(content)
        {
            m_Enumerable = enumerable;
            m_Count = count;
        }

        /// <summary>
        /// Once the loop has finished, this turns false and the Cancel command is disabled.
        /// </summary>
        protected override bool CanCancel() => m_Cancellable;

        /// <summary>
        /// While running, this requests cancellation and leaves closing to the completion step.
        /// When idle, it closes the dialog with false.
        /// </summary>
        protected override void Cancel()
        {
            if (BackgroundProcess.IsRunning && m_Cancellable)
            {
                BackgroundProcess.BackgroundWorker.CancelAsync();
                m_Cancelled = true;
            }
            else
                this.EndDialog(false);
        }

        protected override void ModificationGroupee()
        {
            m_Cancelled = false;
            var content = (ModificationGroupeeViewModel)Content;
            // A false result returns without starting the worker, so the dialog stays open.
            if (!content.PreProcess(m_Count))
                return;
            ProgressPercentage = 0;
            int prevProgressPercentage = 0;
            BackgroundProcess.Run(() =>
                                     {
                                         var timeTrace = $"Enregistrement/Recherche multicritère/Modification groupée/Modifier";
                                         var trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", timeTrace);
                                         trace.BeginTrace();
                                         content.BeginModify(m_Count);
                                         int count = 0;
                                         // Every item is cast to CommonLineViewModel<T>; an item
                                         // of another type throws InvalidCastException.
                                         foreach (CommonLineViewModel<T> resultLine in m_Enumerable)
                                         {
                                             content.Modify(resultLine);
                                             count++;
                                             var currentProgressPercentage = (int)(100L * count / m_Count);
                                             if (currentProgressPercentage != prevProgressPercentage)
                                                 BackgroundProcess.BackgroundWorker.ReportProgress(prevProgressPercentage = currentProgressPercentage, count);
                                             // Leaving here skips EndModify, and m_Cancelled,
                                             // already set by Cancel, reaches PostProcess as true.
                                             if (BackgroundProcess.BackgroundWorker.CancellationPending)
                                                 return;
                                         }
                                         // From here the run cannot be cancelled. A cancel request
                                         // that arrived after the last line is dropped, so
                                         // EndModify always completes.
                                         m_Cancellable = false;
                                         m_Cancelled = false;
                                         content.EndModify();
                                         trace.EndTrace();
                                     },
                                 () =>
                                     {
                                         // PostProcess runs on every completion, cancelled or not,
                                         // and its result decides success.
                                         var editedSuccessfully = content.PostProcess(m_Cancelled);

                                         // The same message covers both user cancellation and a
                                         // PostProcess failure. The dialog closes with false in
                                         // either case.
                                         if (m_Cancelled || !editedSuccessfully)
                                             UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Modification groupée annulée. Aucune fiche a été modifiée.", "Opération annulée");
                                         this.EndDialog(!m_Cancelled && editedSuccessfully);
                                     });
        }
    }
}
