/*
 * Drives a modal dialog that prints a list of records, either as synthesis views or as ISBD text,
 * doing the per-record work in a background process and reporting progress. Run builds the model
 * and shows the dialog. PrintCommand branches on the format and starts one of two pipelines, each
 * with a work delegate that walks the list and a completion delegate that finishes or cancels the
 * print and closes the dialog. The volatile m_Cancelled flag is shared between Cancel on the UI
 * thread and the loop, which checks it before each record. m_Inactive blocks both commands while
 * Print is dispatching.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ListPrintDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Records to print, iterated as CommonLineViewModel items, and their count, which is the
        /// divisor for the progress percentage.
        /// </summary>
        private readonly IEnumerable m_Enumerable;
        private readonly int m_Count;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private string m_ErrorTip;
        /// <summary>
        /// Volatile because Cancel writes it on the UI thread while the background loop reads it
        /// between records.
        /// </summary>
        private volatile bool m_Cancelled;
        private volatile bool m_Inactive;
        private ICommand m_CancelCommand;
        private ICommand m_PrintCommand;
        private PrintFormat m_PrintFormat;
        /// <summary>
        /// Number of records processed in the current run and the last percentage sent, so progress
        /// is reported only when the whole-number percentage changes.
        /// </summary>
        private int m_ProgressRecordNumber;
        private int m_PrevProgressPercentage;

        public ListPrintDialogViewModel(IEnumerable enumerable, int count)
        {
            m_Inactive = false;
            m_Enumerable = enumerable;
            m_Count = count;
            // Cancellation is enabled so that CancelAsync can be called, and progress reports are
            // routed to BackgroundWorker_ProgressChanged.
            m_BackgroundProcess = new BackgroundProcessViewModel()
                             {WorkerSupportsCancellation = true, Progress = BackgroundWorker_ProgressChanged};
            PrintFormat = PrintFormat.Synthese;
        }

        public PrintFormat PrintFormat
        {
            get
            {
                return m_PrintFormat;
            }
            set
            {
                if (value != m_PrintFormat)
                {
                    m_PrintFormat = value;
                    OnPropertyChanged("PrintFormat");
                }
            }
        }

        public string ErrorTip
        {
            get
            {
                return m_ErrorTip;
            }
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
        /// Printing is blocked while a job runs or while Print is still dispatching. Otherwise the
        /// validation error is copied to ErrorTip, with an empty string stored as null, and
        /// printing is allowed only when there is no error. Error returns null here, so this last
        /// check passes.
        /// </summary>
        private bool CanPrint()
        {
            if (m_BackgroundProcess.IsRunning) return false;
            if (m_Inactive) return false;

            var err = Error;
            if (string.IsNullOrEmpty(err)) err = null;
            ErrorTip = err;
            return err == null;
        }

        private bool CanCancel()
        {
            if (m_Inactive) return false;
            return true;
        }

        public ICommand PrintCommand
        {
            get
            {
                if (m_PrintCommand == null)
                {
                    m_PrintCommand = new DelegateCommand(Print, CanPrint);
                }
                return m_PrintCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(Cancel, CanCancel);
                }
                return m_CancelCommand;
            }
        }

        /// <summary>
        /// Resets the cancel flag left by any earlier run; formats other than Synthese and ISBD
        /// throw NotSupportedException.
        /// </summary>
        private void Print()
        {
            m_Cancelled = false;
            m_Inactive = true;

            switch (PrintFormat)
            {
                case PrintFormat.Synthese:
                    PrintSynthèse();
                    break;
                case PrintFormat.ISBD:
                    PrintISBD();
                    break;
                default:
                    throw new NotSupportedException();
            }

            m_Inactive = false;
        }

        private void ResetProgressPercentage()
        {
            m_ProgressRecordNumber = 0;
            m_PrevProgressPercentage = 0;
        }

        /// <summary>
        /// For example, with m_Count 400 the first three records give 0 percent and send nothing,
        /// and the fourth gives 1 and is reported; with m_Count 3 the reports are 33, 66 and 100.
        /// The multiplication is done in long so that 100 times a large record number cannot
        /// overflow int.
        /// </summary>
        private void ReportProgressToNextRecord()
        {
            m_ProgressRecordNumber += 1;
            var progressPercentage = (int)(100L * m_ProgressRecordNumber / m_Count);
            if (progressPercentage != m_PrevProgressPercentage)
            {
                m_PrevProgressPercentage = progressPercentage;
                m_BackgroundProcess.BackgroundWorker.ReportProgress(progressPercentage, m_ProgressRecordNumber);
            }
        }

        /// <summary>
        /// A false result from BeginPrint marks the run as cancelled before it starts, so the loop
        /// stops at once and the completion step cancels the print.
        /// </summary>
        private void PrintSynthèse()
        {
            var printer = Resolve<IBoundFlowdocPrinting>();
            m_Cancelled = !printer.BeginPrint(null);
            ResetProgressPercentage();
            m_BackgroundProcess.Run(
                () =>
                {
                    foreach (CommonLineViewModel linevm in m_Enumerable)
                    {
                        if (m_Cancelled) break;

                        // Each line's reference is turned into a record view model and wrapped in
                        // a synthesis view before it is added to the print.
                        var enregistrement = EnregistrementViewModel.FindOrCreate(linevm.EntiteReference);
                        printer.AddPrint(new EnregistrementSyntheseViewModel(enregistrement));
                        ReportProgressToNextRecord();
                    }
                },
                () =>
                {
                    // Runs after the loop: a cancelled run discards the print, otherwise the print
                    // is finished; the dialog result is true only when the run was not cancelled.
                    if (m_Cancelled) printer.CancelPrint();
                    else printer.EndPrint();
                    this.EndDialog(!m_Cancelled);
                });
        }

        private void PrintISBD()
        {
            var dialogService = Resolve<IDialogService>();
            var printOpaque = dialogService.BeginPrintFlowDocument();
            // The ISBD output is written as flow-document XML to a temporary file opened for
            // exclusive read and write, and is handed to the dialog service at the end.
            var isbdFileName = Path.GetTempFileName();
            const FileMode mode = FileMode.Create;
            const FileAccess access = FileAccess.ReadWrite;
            const FileShare share = FileShare.None;
            var stream = File.Open(isbdFileName, mode, access, share);

            var writer = new FlowDocumentXmlBuilder(stream);
            ISBDGenerator.GenerateBeginDocument(writer);

            // A null handle from BeginPrintFlowDocument marks the run as cancelled, so no record
            // is processed.
            m_Cancelled = (printOpaque == null);
            ResetProgressPercentage();
            m_BackgroundProcess.Run(
                () =>
                {
                    foreach (CommonLineViewModel linevm in m_Enumerable)
                    {
                        if (m_Cancelled) break;

                        // One service call per record, asking for a single Id and using the first
                        // result.
                        using (var service = ServiceFactory.CreateService<IEnregistrementService>())
                        {
                            var data = service.Proxy.GetISBDData(new[] { linevm.EntiteReference.Id });
                            // Records are numbered from 1, and every record except the first gets
                            // a separator line above it.
                            var generator = new ISBDGenerator(data[0], m_ProgressRecordNumber+1) {WriteTopSeparatorLine = (m_ProgressRecordNumber > 0)};
                            generator.GenerateBodyDocument(writer);
                        }
                        ReportProgressToNextRecord();
                    }
                },
                () =>
                {
                    try
                    {
                        // A cancelled run only closes the writer and does not write the document
                        // end.
                        if (m_Cancelled)
                        {
                            writer.Dispose();
                        }
                        else
                        {
                            ISBDGenerator.GenerateEndDocument(writer);
                            writer.Dispose();
                            // The stream is cut to the written length and rewound so that the
                            // service reads the document from the start.
                            stream.SetLength(stream.Position);
                            stream.Seek(0, SeekOrigin.Begin);
                            dialogService.EndPrintFlowDocument(printOpaque, stream);
                        }
                        stream.Close();
                        File.Delete(isbdFileName);

                        this.EndDialog(!m_Cancelled);
                    }
                    finally
                    {
                        // Disposes the stream even if an earlier step throws.
                        stream.Dispose();
                    }
                });
        }

        private void BackgroundWorker_ProgressChanged(int progressPercentage, object userState)
        {
            ProgressPercentage = progressPercentage;
        }

        /// <summary>
        /// During a run this asks the worker to stop and sets the flag the loop checks, so the
        /// current record finishes and the completion step closes the dialog as cancelled. With no
        /// run, it closes the dialog at once with a false result.
        /// </summary>
        private void Cancel()
        {
            if (m_BackgroundProcess.IsRunning)
            {
                m_BackgroundProcess.BackgroundWorker.CancelAsync();
                m_Cancelled = true;
            }
            else
            {
                this.EndDialog(false);
            }
        }

        private double m_ProgressPercentage;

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
        /// Builds the model and shows it as the list print dialog.
        /// </summary>
        public static void Run(IEnumerable enumerable, int count)
        {
            var vm = new ListPrintDialogViewModel(enumerable, count);
            vm.ExecuteDialog("ListPrintDialog", "ListPrintDialogView", "Impression de la liste");
        }

        /// <summary>
        /// No validation rules: Error and the indexer return null for any column.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

    }
}
