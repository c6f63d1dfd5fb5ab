/*
 * Runs a titre forme search inside a picker dialog and returns the nodes the user chooses. The
 * constructor builds a TitreFormeQuery with empty text criteria and the Exposition category, and
 * wraps its dates and gestion parts in the view models the form binds to. Search copies the edited
 * dates back into the query and sends it to IEnregistrementService on a BackgroundWorker. The
 * worker turns the result tree into node view models wired to CreateAction. On completion, errors
 * are shown or the nodes are published in SearchResult; CreateAction then records the chosen titre
 * forme and exposition nodes and ends the dialog with true.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.TitreForme;
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
    using SynoVex.Welnolia.Refonte.Search.TitreForme;
    using System.Collections.Generic;

    public class TitreFormePickerDialogViewModel : ViewModelBase
    {
        #region Private

        private bool m_IsSearching;
        private IList<object> m_SearchResult;

        private TitreFormeQuery m_TitreFormeQuery;

        #endregion Private

        #region Constructor

        public TitreFormePickerDialogViewModel()
        {
            // Entries such as CollectiviteAccueil = { UseIds = false } have no new, so C# sets
            // UseIds on the object the query already holds; those members must be non-null once
            // TitreFormeQuery is constructed.
            m_TitreFormeQuery = new TitreFormeQuery
                                {
                                    Categorie = Categorie.Exposition, 
                                    NoCalipseExposition = "",
                                    CollectiviteAccueil = { UseIds = false },
                                    Ville = "", 
                                    DateDe = "", 
                                    DateA = "", 
                                    PersonnePhysique = { UseIds = false }, 
                                    Titre = "",
                                    CollectiviteOrganisatrice = { UseIds = false}
                                };

            // The date view models start from the query's empty dates, and edits stay in them
            // until Search copies Date back.
            QueryDateDe = new ObvoLioDateViewModel(m_TitreFormeQuery.DateDe);
            QueryDateA = new ObvoLioDateViewModel(m_TitreFormeQuery.DateA);

            GestionTitreForme = new GestionQueryViewModel(m_TitreFormeQuery.Gestion, false);
            GestionExposition = new GestionQueryViewModel(m_TitreFormeQuery.GestionExposition, false);

            // No close command is provided; the dialog ends through CreateAction.
            CloseDialogCommand = null;

            SearchCommand = new DelegateCommand(Search);
        }

        #endregion Constructor

        #region Public

        public ICommand CloseDialogCommand { get; private set; }

        public string SelectedCategorieTag
        {
            get { return Categorie.ToString(); }
            set
            {
                // Enum.Parse needs a Categorie member name such as "Exposition"; any other text
                // throws ArgumentException, and null throws ArgumentNullException.
                var cat = (Categorie)Enum.Parse(typeof(Categorie), value);
                if (cat != Categorie)
                {
                    // Going through Categorie raises its own notification before the
                    // SelectedCategorieTag one.
                    Categorie = cat;
                    OnPropertyChanged("SelectedCategorieTag");
                }
            }
        }

        public Categorie Categorie
        {
            get { return m_TitreFormeQuery.Categorie; }
            set
            {
                if (value != m_TitreFormeQuery.Categorie)
                {
                    m_TitreFormeQuery.Categorie = value;
                    OnPropertyChanged("Categorie");
                }
            }
        }

        public TitreFormeQuery TitreFormeQuery
        {
            get { return m_TitreFormeQuery; }
        }

        public ObvoLioDateViewModel QueryDateDe { get; private set; }
        public ObvoLioDateViewModel QueryDateA { get; private set; }

        public GestionQueryViewModel GestionTitreForme { get; private set; }
        public GestionQueryViewModel GestionExposition { get; private set; }

        #endregion Public

        #region Search

        public ICommand SearchCommand { get; private set; }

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

        public IList<object> SearchResult
        {
            get { return m_SearchResult; }
            set
            {
                // Compared by reference: a new list instance notifies even when its content is
                // equal, and setting null twice raises nothing the second time.
                if (!ReferenceEquals(value, m_SearchResult))
                {
                    m_SearchResult = value;
                    OnPropertyChanged("SearchResult");
                }
            }
        }

        private void Search()
        {
            IsSearching = true;
            // Clears the previous results so they are not shown while the new search runs.
            SearchResult = null;

            // The date view models hold their values apart from the query, so the dates must be
            // copied in before the query is sent.
            m_TitreFormeQuery.DateDe = QueryDateDe.Date;
            m_TitreFormeQuery.DateA = QueryDateA.Date;

            // A new worker is made for each search, and the query object itself is passed as its
            // argument.
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(m_TitreFormeQuery);
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; any exception thrown here, including one from the service,
            // is caught by BackgroundWorker and passed to RunWorkerCompleted as e.Error.
            var query = (TitreFormeQuery)e.Argument;

            DataContracts.Data.TitreForme.TitreFormeResultTree result;

            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.IEnregistrementService>())
            {
                result = serviceHolder.Proxy.SearchTitreForme(query);
            }

            // Each built node calls CreateAction when it is picked; the node list becomes
            // e.Result.
            e.Result = TitreFormeNodeViewModelFactory.Build(result, CreateAction);
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When Search runs on the UI thread, BackgroundWorker raises this event through the
            // synchronization context it captured, so bound properties can be set here.
            IsSearching = false;
            // Asks WPF to re-evaluate the CanExecute of its commands, since IsSearching changed
            // outside any input event.
            CommandManager.InvalidateRequerySuggested();

            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    // A query parse error gets its own display; any other exception shows its
                    // message under "Erreur de recherche".
                    var parserEx = e.Error as QueryParserException;
                    if (parserEx != null)
                    {
                        UIVisualizerService.ShowError(parserEx);
                    }
                    else
                    {
                        UIVisualizerService.ShowError(MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                    }
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                }
            }
            else
            {
                // e.Result is read only on success, because BackgroundWorker throws on reading it
                // after an error or a cancellation.
                SearchResult = (IList<object>)e.Result;
            }
        }

        #endregion Search

        public void CreateAction(DataContracts.Data.TitreForme.TitreFormeResultTree.TitreFormeNode titreFormeNode,
                                 DataContracts.Data.TitreForme.TitreFormeResultTree.ExpositionNode expositionNode)
        {
            // Set before EndDialog so the caller finds the selection once the dialog returns true.
            SelectedTitreFormeNode = titreFormeNode;
            SelectedExpositionNode = expositionNode;

            var uiVisualizerService = Resolve<IUIVisualizerService>();
            uiVisualizerService.EndDialog(this, true);
        }

        /// <summary>
        /// Both stay null until CreateAction runs.
        /// </summary>
        public DataContracts.Data.TitreForme.TitreFormeResultTree.TitreFormeNode SelectedTitreFormeNode { get; private set; }
        public DataContracts.Data.TitreForme.TitreFormeResultTree.ExpositionNode SelectedExpositionNode { get; private set; }
    }
}
