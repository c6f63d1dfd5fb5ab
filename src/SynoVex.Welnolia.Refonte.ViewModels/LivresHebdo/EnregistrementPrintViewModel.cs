/*
 * Abstract base view model that builds a printable document from a set of records on a background
 * thread. Activate starts the first load, and later loads come from RefreshCommand or from a
 * change of SelectedFormat. Each load goes through Search, which runs DoWork on a
 * BackgroundWorker. DoWork fills the two caches when they are empty and passes them to the
 * subclass's GenerateDocument. The completion handler publishes the resulting stream through
 * Document, or reports an error or a cancellation. Subclasses supply the record ids, the new
 * marques and the document generation.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public abstract class EnregistrementPrintViewModel : TitledViewModel
    {
        public const int ChunkSize = 256;

        /// <summary>
        /// Becomes true only after a search completes without error or cancellation. Until then,
        /// Activate keeps starting searches and RefreshCommand stays disabled.
        /// </summary>
        private bool m_FirstSearchCompleted;
        private bool m_IsSearching;
        private Stream m_Document;
        private ICollection<string> m_Formats;
        private int m_SelectedFormat;

        private ICommand m_RefreshCommand;
        private ICommand m_MiseEnFormeCommand;

        /// <summary>
        /// Passed unchanged to the shared record-loading helper in GetAllEnregistrementISBDData.
        /// </summary>
        private readonly bool m_GetResume;

        protected abstract ICollection<int> GetIdEnregistrementSet();

        protected abstract IList<string> GetNewMarques();

        protected abstract Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques);

        /// <summary>
        /// Filled on the worker thread only when null. Refresh sets it back to null to force a
        /// reload, while a format change reuses it.
        /// </summary>
        protected IList<EnregistrementISBDData> CachedEnregistrements { get; private set; }

        /// <summary>
        /// Never cleared here, so once loaded it is reused by every later search, including
        /// refreshes.
        /// </summary>
        protected IList<string> CachedNewMarques { get; private set; }
        
        public EnregistrementPrintViewModel(bool getResume = true, ICollection<string> formats = null)
        {
            Title = "Format Relecture";

            m_Formats = formats;
            m_GetResume = getResume;

            // Handles the routed OpenFiche command for this view model's bindings.
            CommandBindings.Add(new CommandBinding(ISBDGenerator.OpenFiche, OpenFiche));
        }

        private static void OpenFiche(object sender, ExecutedRoutedEventArgs e)
        {
            EntiteReference entite;
            // e.Handled is set only when the parameter parses, so an unparsable parameter is left
            // for other handlers.
            if (EntiteReference.TryParse((string)e.Parameter, out entite))
            {
                GlobalCommands.CreateEntityFicheCommand.Execute(entite);
                e.Handled = true;
            }
        }

        protected void Search()
        {
            // Set before the worker starts so that Activate, SelectedFormat and RefreshCommand see
            // a search in progress immediately.
            IsSearching = true;
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        public override void Activate()
        {
            base.Activate();

            // Runs only while no search has succeeded yet and none is running. A failed first
            // search is therefore retried on the next activation.
            if (!m_FirstSearchCompleted && !IsSearching)
            {
                // search only once the first time
                Refresh();
            }
        }

        private void Refresh()
        {
            CachedEnregistrements = null;
            Search();
        }

        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // These run on the worker thread, so the subclass getters and GenerateDocument execute
            // off the UI thread.
            if (CachedEnregistrements == null)
            {
                CachedEnregistrements = GetAllEnregistrementISBDData();
            }
            if (CachedNewMarques == null)
            {
                CachedNewMarques = GetNewMarques();
            }
            // The stream travels to the completion handler through e.Result.
            e.Result = GenerateDocument(CachedEnregistrements, CachedNewMarques);
        }

        private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error or cancellation, Document keeps its previous stream and
            // m_FirstSearchCompleted is left unchanged.
            if (e.Error != null || e.Cancelled)
            {
                IsSearching = false;
                if (e.Error != null)
                {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                }                
            }
            else
            {
                var document = (Stream)e.Result;
                Document = document;
                // Document is assigned before IsSearching drops, so observers of IsSearching
                // already see the new stream.
                m_FirstSearchCompleted = true;
                IsSearching = false;
            }
            // RefreshCommand's CanExecute depends on fields that raise no command notification, so
            // WPF is asked to re-query every command's state.
            CommandManager.InvalidateRequerySuggested();
        }

        protected virtual IList<EnregistrementISBDData> GetAllEnregistrementISBDData()
        {
            // Default loading that combines the subclass's id set with the resume flag from the
            // constructor. It is virtual so subclasses can replace it.
            return EnregistrementListViewModelBase.GetAllEnregistrementISBDData(GetIdEnregistrementSet(), m_GetResume);
        }

        public bool IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value != m_IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged("IsSearching");
                }
            }
        }

        public Stream Document
        {
            get
            {
                if (m_Document != null)
                {
                    // The stream is rewound on every read so each consumer starts at byte 0. This
                    // requires a seekable stream.
                    m_Document.Position = 0;
                }

                return m_Document;
            }

            private set
            {
                // Change notification fires only when a different stream instance is assigned.
                if (value != m_Document)
                {
                    m_Document = value;
                    OnPropertyChanged("Document");
                }
            }
        }

        public bool HasMultipleFormats
        {
            // A null list or a list of one format both give false.
            get { return m_Formats != null && m_Formats.Count > 1; }
        }

        public int SelectedFormat
        {
            get { return m_SelectedFormat; }
            set
            {
                if (value != m_SelectedFormat)
                {
                    m_SelectedFormat = value;
                    OnPropertyChanged("SelectedFormat");
                    // A format change while a search is running does not start a second search.
                    // That search's result stands.
                    if (!IsSearching)
                    {
                        Search();
                    }
                }
            }
        }

        public ICollection<string> Formats
        {
            get { return m_Formats; }
        }

        public string DebugMessage
        {
            get
            {
                return null;
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                if (m_RefreshCommand == null)
                {
                    // Created lazily once. It is enabled only after a successful first search and
                    // while no search is running.
                    m_RefreshCommand =
                        new DelegateCommand(
                            Refresh,
                            () => m_FirstSearchCompleted && !IsSearching);
                }
                return m_RefreshCommand;
            }
        }

        /// <summary>
        /// Default hooks leave MiseEnFormeCommand permanently disabled and inert until a subclass
        /// overrides both.
        /// </summary>
        protected virtual bool CanMiseEnForme()
        {
            return false;
        }
        protected virtual void MiseEnForme()
        {
        }

        public ICommand MiseEnFormeCommand
        {
            get
            {
                if (m_MiseEnFormeCommand == null)
                {
                    m_MiseEnFormeCommand =
                        new DelegateCommand(
                            MiseEnForme,
                            CanMiseEnForme);
                }
                return m_MiseEnFormeCommand;
            }
        }
    }
}
