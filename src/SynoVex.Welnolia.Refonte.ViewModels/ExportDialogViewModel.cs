/*
 * Drives the export dialog. The user moves columns between an available list and a selected list,
 * picks one of three formats and a file path, and the records are written to that file by a
 * background process. The constructor splits the columns using a per-user setting stored under
 * savedName, or each column's own IsSelected flag when that setting is not usable. ExportCommand
 * is gated by CanExport, which runs the IDataErrorInfo checks through Error and shows the result
 * as ErrorTip. Export saves the selection, resolves the path, then streams m_Enumerable through
 * the exporter for SelectedExportFormat, reporting progress against m_Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ExportDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// List row wrapping an ExportColumn. Its IsSelected only marks rows for the move commands.
        /// It is separate from ExportColumn.IsSelected, which the dialog reads only for the initial
        /// split.
        /// </summary>
        public class ColumnItem : ViewModelBase
        {
            readonly ExportColumn m_ExportColumn;
            bool m_IsSelected;
            public ColumnItem(ExportColumn exportColumn)
            {
                // The row keeps a new ExportColumn built from the given one, not the caller's
                // instance.
                m_ExportColumn = new ExportColumn(exportColumn);
            }
            public ExportColumn ExportColumn { get { return m_ExportColumn; } }
            public bool IsSelected
            {
                get { return m_IsSelected; }
                set { if (value != m_IsSelected) { m_IsSelected = value; OnPropertyChanged("IsSelected"); } }
            }
            public string Name { get { return m_ExportColumn.Name; } }
        }
        /// <summary>
        /// Records to export, enumerated once on the worker thread by the exporter. m_Count is only
        /// the progress denominator and the DBF record count; it is not checked against the real
        /// number of records.
        /// </summary>
        readonly IEnumerable m_Enumerable;
        readonly int m_Count;
        readonly BackgroundProcessViewModel m_BackgroundProcess;
        double m_ProgressPercentage;
        string m_ErrorTip;
        /// <summary>
        /// Set by Cancel while the worker runs. The completion callback reads it to delete the
        /// partly written file.
        /// </summary>
        bool m_Cancelled;
        ICommand m_CancelCommand;
        readonly ObservableCollection<ColumnItem> m_AvailableColumns;
        readonly ObservableCollection<ColumnItem> m_SelectedColumns;
        readonly IList<string> m_ExportFormats;
        int m_SelectedExportFormat;
        string m_Path;
        ICommand m_CopyToAvailableCommand;
        ICommand m_CopyToSelectedCommand;
        ICommand m_CopyAllToAvailableCommand;
        ICommand m_CopyAllToSelectedCommand;
        ICommand m_ExportCommand;
        /// <summary>
        /// Indices into m_ExportFormats. The list built in the constructor must keep this order,
        /// because SelectedExportFormat is bound as an index and both GetDefaultFileExtension and
        /// GetExporter switch on these values.
        /// </summary>
        const int CSVExporter = 0;
        const int DBFExporter = 1;
        const int TABExporter = 2;

        /// <summary>
        /// Key of the user setting that stores and restores the selected column names.
        /// </summary>
        string m_SavedName;
        /// <summary>
        /// Only the CSV and tab-delimited exporters receive this flag; the DBF exporter is built
        /// without it.
        /// </summary>
        public bool GenerateHeader = true;
        public ExportDialogViewModel(string savedName, IEnumerable<ExportColumn> availableColumns, IEnumerable enumerable, int count)
        {
            m_AvailableColumns = new ObservableCollection<ColumnItem>();
            m_SelectedColumns = new ObservableCollection<ColumnItem>();
            m_Enumerable = enumerable;
            m_Count = count;
            m_BackgroundProcess = new BackgroundProcessViewModel
            {
                WorkerSupportsCancellation = true,
                Progress = BackgroundWorker_ProgressChanged
            };

            m_SavedName = savedName;

            var savedSelection = LoadSelection();
            if (savedSelection != null && savedSelection.Count > 1)  // Legacy: saved with Count == 1 for no selection
            {
                // Matching is by Name. Saved names that are no longer offered are ignored. Both
                // lists keep the order of availableColumns, not the saved order.
                foreach (var exportColumn in availableColumns)
                {
                    var column = new ColumnItem(exportColumn);
                    if (!savedSelection.Contains(exportColumn.Name))
                        m_AvailableColumns.Add(column);
                    else
                        m_SelectedColumns.Add(column);
                }
            }
            else
            {
                foreach (var exportColumn in availableColumns)
                {
                    var column = new ColumnItem(exportColumn);
                    if (!exportColumn.IsSelected)
                        m_AvailableColumns.Add(column);
                    else
                        m_SelectedColumns.Add(column);
                }
            }

            m_ExportFormats = new List<string>()
            {
                "Fichier CSV",
                "Fichier DBase III",
                "Fichier délimité par des TAB"
            };
            // The backing field already starts at 0, the same as CSVExporter, so this leaves the
            // format at CSV without raising PropertyChanged.
            SelectedExportFormat = CSVExporter;
        }

        /// <summary>
        /// Stores the selected names joined by ';' in a RestoreSelection element; for example, Name
        /// and Code become "Name;Code". Any exception from the settings service is swallowed, so a
        /// storage failure does not stop the export that calls this.
        /// </summary>
        void SaveSelection()
        {
            var el = new XElement("RestoreSelection", string.Join(";", SelectedColumns.Select(s => s.Name)));
            try
            {
                using (var settingService = ServiceFactory.CreateService<ISystemeService>())
                    settingService.Proxy.SaveUserSetting(m_SavedName, new XmlData(el));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when the service throws, no setting exists, or the stored element is not
        /// RestoreSelection. The constructor then falls back to the columns' own flags.
        /// </summary>
        List<string> LoadSelection()
        {
            try
            {
                XmlData data;
                using (var settingService = ServiceFactory.CreateService<ISystemeService>())
                    data = settingService.Proxy.LoadUserSetting(m_SavedName);

                if (data == null)
                    return null;

                var el = data.Xml;
                if (el == null || el.Name != "RestoreSelection")
                    return null;

                // "Name;Code" yields ["Name", "Code"]. An empty value yields one empty string,
                // which is the Count == 1 case the constructor treats as no selection.
                return el.Value.Split(";".ToCharArray()).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// CanExecute for the single-move commands: true as soon as one row in the list is marked.
        /// </summary>
        bool HasSelectedColumns(IEnumerable<ColumnItem> list)
        {
            foreach (var column in list)
            {
                if (column.IsSelected)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Walks backward so that RemoveAt never shifts rows not yet visited. Every moved row is
        /// inserted at the same index, the destination's original end, so moved rows keep their
        /// relative order. Trace: from [A, B*, C*] to [X]; firstIndex is 1, C gives [X, C], then B
        /// inserted at 1 gives [X, B, C]. Marks are cleared so a moved row is not carried straight
        /// back on the next click.
        /// </summary>
        static void CopySelectedColumns(IList<ColumnItem> to, IList<ColumnItem> from, bool all)
        {
            int firstIndex = to.Count;
            for (int i = from.Count - 1; i >= 0; i--)
            {
                var column = from[i];
                if (all || column.IsSelected)
                {
                    from.RemoveAt(i);
                    column.IsSelected = false;
                    to.Insert(firstIndex, column);
                }
            }
        }

        /// <summary>
        /// Runs whenever the command re-queries, so it also refreshes ErrorTip. An empty error
        /// string becomes null to hide the tip. It returns false while the worker runs, which
        /// blocks a second concurrent export.
        /// </summary>
        bool CanExport()
        {
            if (m_BackgroundProcess.IsRunning)
                return false;
            var error = Error;
            if (string.IsNullOrEmpty(error))
                error = null;
            ErrorTip = error;
            return ErrorTip == null;
        }

        /// <summary>
        /// The selection is saved before the export starts, even if the export later fails or is
        /// cancelled. The path is resolved on the UI thread before the worker begins.
        /// </summary>
        void Export()
        {
            SaveSelection();
            m_Cancelled = false;
            var path = GetPath();
            ProgressPercentage = 0;
            int prevProgressPercentage = 0;
            // The first delegate runs on the worker thread. The second runs when the worker
            // completes.
            m_BackgroundProcess.Run(() =>
                                        {
                                            using (FileStream stream = File.Create(path))
                                            using (var exporter = GetExporter(stream))
                                                exporter.ExportList(m_Enumerable, recordNumber =>
                                                {
                                                    // The multiplication is done in long to avoid int
                                                    // overflow on large record numbers. Example: record
                                                    // 37 of 200 gives 3700 / 200 = 18. Progress is
                                                    // reported only when the whole percentage changes,
                                                    // not once per record.
                                                    var currentProgressPercentage = (int)(100L * recordNumber / m_Count);
                                                    if (currentProgressPercentage != prevProgressPercentage)
                                                        m_BackgroundProcess.BackgroundWorker.ReportProgress(prevProgressPercentage = currentProgressPercentage, recordNumber);
                                                    // The callback's result stays true until CancelAsync
                                                    // has been requested, then turns false.
                                                    return !m_BackgroundProcess.BackgroundWorker.CancellationPending;
                                                });
                                        },
                                    () =>
                                        {
                                            // The completion step deletes a cancelled file, then
                                            // closes the dialog with true whether or not the
                                            // export was cancelled.
                                            if (m_Cancelled && File.Exists(path))
                                                File.Delete(path);
                                            this.EndDialog(true);
                                        });
        }

        void BackgroundWorker_ProgressChanged(int progressPercentage, object userState)
        {
            ProgressPercentage = progressPercentage;
        }

        /// <summary>
        /// While the worker runs, this only requests cancellation and sets the flag; the dialog
        /// stays open until the completion callback closes it. Otherwise it closes the dialog with
        /// false.
        /// </summary>
        void Cancel()
        {
            if (m_BackgroundProcess.IsRunning)
            {
                m_BackgroundProcess.BackgroundWorker.CancelAsync();
                m_Cancelled = true;
            }
            else
                this.EndDialog(false);
        }

        #region Interface de la Vue

        public double ProgressPercentage
        {
            get { return m_ProgressPercentage; }
            set { if (value != m_ProgressPercentage) { m_ProgressPercentage = value; OnPropertyChanged("ProgressPercentage"); } }
        }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        /// <summary>
        /// The four move commands share CopySelectedColumns. The single moves take only marked rows
        /// and are enabled when the source has one. The "All" variants move every row and are
        /// enabled when the source is not empty. Each command is created on first access and
        /// cached.
        /// </summary>
        public ICommand CopyToAvailableCommand
        {
            get
            {
                if (m_CopyToAvailableCommand == null)
                    m_CopyToAvailableCommand = new DelegateCommand(() => CopySelectedColumns(AvailableColumns, SelectedColumns, false), () => HasSelectedColumns(SelectedColumns));
                return m_CopyToAvailableCommand;
            }
        }

        public ICommand CopyToSelectedCommand
        {
            get
            {
                if (m_CopyToSelectedCommand == null)
                    m_CopyToSelectedCommand = new DelegateCommand(() => CopySelectedColumns(SelectedColumns, AvailableColumns, false), () => HasSelectedColumns(AvailableColumns));
                return m_CopyToSelectedCommand;
            }
        }

        public ICommand CopyAllToAvailableCommand
        {
            get
            {
                if (m_CopyAllToAvailableCommand == null)
                    m_CopyAllToAvailableCommand = new DelegateCommand(() => CopySelectedColumns(AvailableColumns, SelectedColumns, true), () => SelectedColumns.Count > 0);
                return m_CopyAllToAvailableCommand;
            }
        }

        public ICommand CopyAllToSelectedCommand
        {
            get
            {
                if (m_CopyAllToSelectedCommand == null)
                    m_CopyAllToSelectedCommand = new DelegateCommand(() => CopySelectedColumns(SelectedColumns, AvailableColumns, true), () => AvailableColumns.Count > 0);
                return m_CopyAllToSelectedCommand;
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                if (m_ExportCommand == null)
                    m_ExportCommand = new DelegateCommand(Export, CanExport);
                return m_ExportCommand;
            }
        }

        /// <summary>
        /// Created without a CanExecute, so Cancel stays available during an export.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                    m_CancelCommand = new DelegateCommand(Cancel);
                return m_CancelCommand;
            }
        }

        public int SelectedExportFormat
        {
            get { return m_SelectedExportFormat; }
            set { if (value != m_SelectedExportFormat) { m_SelectedExportFormat = value; OnPropertyChanged("SelectedExportFormat"); } }
        }

        public IList<string> ExportFormats { get { return m_ExportFormats; } }

        /// <summary>
        /// Raw user text. GetPath adds the default extension and a base folder before the value is
        /// used.
        /// </summary>
        public string Path
        {
            get { return m_Path; }
            set { if (value != m_Path) { m_Path = value; OnPropertyChanged("Path"); } }
        }

        public ObservableCollection<ColumnItem> AvailableColumns { get { return m_AvailableColumns; } }

        public ObservableCollection<ColumnItem> SelectedColumns { get { return m_SelectedColumns; } }

        public string ErrorTip
        {
            get { return m_ErrorTip; }
            private set { if (value != m_ErrorTip) { m_ErrorTip = value; OnPropertyChanged("ErrorTip"); } }
        }

        #endregion

        #region Interface avec ExportColumn

        /// <summary>
        /// The tab-delimited format uses ".txt". Any index outside 0 to 2 throws. Inside the Path
        /// check, that exception is caught and reported as an incorrect file name.
        /// </summary>
        string GetDefaultFileExtension()
        {
            switch (SelectedExportFormat)
            {
                case CSVExporter:
                    return ".csv";
                case DBFExporter:
                    return ".dbf";
                case TABExporter:
                    return ".txt";
            }
            throw new NotImplementedException(string.Format("Default file extension for {0} not implemented", SelectedExportFormat));
        }

        /// <summary>
        /// Passes the columns in SelectedColumns order. DBF also receives m_Count as NumItems; the
        /// text formats use UTF-8 and GenerateHeader. The caller must dispose the result, which
        /// Export does with a using block.
        /// </summary>
        public Exporter GetExporter(Stream stream)
        {
            var selectedColumns = new List<ExportColumn>();
            foreach (var column in SelectedColumns)
                selectedColumns.Add(column.ExportColumn);

            switch (SelectedExportFormat)
            {
                case CSVExporter:
                    return new CSVExporter(stream, Encoding.UTF8, selectedColumns, GenerateHeader);
                case DBFExporter:
                    return new DBFExporter(stream, selectedColumns) { NumItems = m_Count };
                case TABExporter:
                    return new TabDelimintedExporter(stream, Encoding.UTF8, selectedColumns, GenerateHeader);
            }

            throw new NotImplementedException(string.Format("Exporter for {0} not implemented", SelectedExportFormat));
        }

        #endregion

        #region IDataErrorInfo Membres

        /// <summary>
        /// True as soon as any character of s appears in chs.
        /// </summary>
        static bool ContainsInvalidChars(string s, char[] chs)
        {
            foreach (var c in s)
            {
                foreach (var c2 in chs)
                {
                    if (c == c2)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Examples with CSV: "rapport" becomes "rapport.csv", then is combined with the Personal
        /// folder because it is not rooted. "rapport." gets no extension, since GetExtension
        /// returns empty there and the EndsWith check skips it. "C:\out\a.txt" is returned
        /// unchanged.
        /// </summary>
        string GetPath()
        {
            var s = Path;
            if (string.IsNullOrEmpty(System.IO.Path.GetExtension(s)) && !s.EndsWith("."))
                s += GetDefaultFileExtension();
            if (System.IO.Path.IsPathRooted(s))
                return s;
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), s);
        }

        /// <summary>
        /// Joins the messages of the three checked properties; CanExport treats an empty result as
        /// valid.
        /// </summary>
        public string Error
        {
            get { return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, "SelectedColumns", "SelectedExportFormat", "Path"); }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "SelectedColumns")
                {
                    if (SelectedColumns.Count == 0)
                        return "Sélectionnez au moins un champ à exporter";
                }
                else if (columnName == "SelectedExportFormat")
                {
                    if (SelectedExportFormat < 0 || SelectedExportFormat >= ExportFormats.Count)
                        return "Sélectionnez un format d'export";
                }
                else if (columnName == "Path")
                {
                    if (StringUtils.IsNullOrWhiteSpace(Path))
                        return "Spécifiez le nom du fichier";
                    try
                    {
                        // GetFullPath and GetPath can throw on malformed input. The catch below
                        // turns any such exception into one generic message.
                        var fullPath = System.IO.Path.GetFullPath(GetPath());

                        // This is checked first, because a path naming a folder would otherwise be
                        // split into a parent folder and a file name.
                        if (Directory.Exists(fullPath))
                            return "Le nom du fichier ne peut être un répertoire";

                        var dir = System.IO.Path.GetDirectoryName(fullPath);
                        if (ContainsInvalidChars(dir, System.IO.Path.GetInvalidPathChars()))
                            return string.Format("Le répertoire \"{0}\" contient des caractères non valides", dir);
                        // Only the parent folder must exist. File.Create later creates the file or
                        // overwrites an existing one.
                        if (!Directory.Exists(dir))
                            return "Le répertoire du fichier n'existe pas";
                        var file = System.IO.Path.GetFileName(fullPath);
                        if (ContainsInvalidChars(file, System.IO.Path.GetInvalidFileNameChars()))
                            return string.Format("Le nom du fichier \"{0}\" contient des caractères non valides", file);
                    }
                    catch
                    {
                        return "Le nom du fichier n'est pas correct";
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Entry point: builds the model and hands it to ExecuteDialog; the dialog's result is not
        /// returned.
        /// </summary>
        public static void Run(string savedName, IEnumerable<ExportColumn> availableColumns, IEnumerable enumerable, int count)
        {
            var model = new ExportDialogViewModel(savedName, availableColumns, enumerable, count);
            model.ExecuteDialog("ExportDialog", "ExportDialogView", "Export");
        }
        #endregion
    }
}
