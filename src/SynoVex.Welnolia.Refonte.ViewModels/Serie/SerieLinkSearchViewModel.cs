using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Classe de recherche que l'on instancie après l'envoi du Title dans le calipse
    /// </summary>
    public class SerieLinkSearchViewModel : TitledViewModel
    {
        #region Members

        /// <summary>
        /// Interface de gestion de requete.
        /// </summary>
        private GestionQueryViewModel m_GestionQuery;
        /// <summary>
        /// Interface pour appeler les instances SerieSimpleSearch
        /// </summary>
        private SerieSimpleSearchViewModel m_SimpleSearch;
        /// <summary>
        /// La commande pour lancer la recherche.
        /// </summary>
        private ICommand m_SearchCommand;
        /// <summary>
        /// La commande pour réinitialiser la recherche.
        /// </summary>
        private ICommand m_ReinitCommand;
        /// <summary>
        /// L'objet métier encapsulé par ce ViewModel.
        /// </summary>
        private readonly SerieQuery m_Model;
        /// <summary>
        /// La liste des résultats de recherche.
        /// </summary>
        public readonly SerieListViewModel m_SerieList;
        /// <summary>
        /// Indique si la recherche est en cours.
        /// </summary>
        private bool m_IsSearching;
        /// <summary>
        /// Données sélectionnéés.
        /// </summary>
        private SerieListData m_SerieListData;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SerieLinkSearchViewModel" /> class.
        /// </summary>
        public SerieLinkSearchViewModel()
        {
            // The leading underscore in the title is the WPF access-key marker.
            Title = "_Recherche Série";
            m_Model = new SerieQuery();
            // The query management view model shares m_Model.Gestion with the query, so its edits
            // show in the next search.
            m_GestionQuery = new GestionQueryViewModel(m_Model.Gestion, false);
            // Global operations are off, multi-selection uses the check-all toggle, and there is
            // no edit button.
            m_SerieList = new SerieListViewModel(false, true, false);
            m_SerieList.PropertyChanged += SerieList_PropertyChanged;
            m_SerieList.OpenLink += SerieList_OpenLink;
        }

        /// <summary>
        /// Event de l'appel du lien secondaire du titre de la ligne. C'est alors une synthèse qui est appelée.
        /// </summary>
        /// <param name="erl">Element clickable qui, ici encapsule les infos nécessaire à la synthèse</param>
        private void SerieList_OpenLink(EntiteReferenceLibelle erl)
        {
            SerieViewModel serieViewModel = SerieViewModel.FindOrCreate(erl.EntiteReference);
            new SerieSyntheseViewModel { Content = serieViewModel }.ExecuteDialog("SerieSynthese", "SyntheseDialogWindow", "Synthèse", 800);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the
        ///  control. Assigne les données cochées à la propriété.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance
        /// containing the event data.
        /// </param>
        private void SerieList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CheckedListData")
            {
                // Keeps SerieListData in step with the list's checked rows so that bindings to
                // this view model see the current selection.
                SerieListData = m_SerieList.CheckedListData;
            }
        }

        #endregion

        #region Proprietes

        /// <summary>
        /// Données sélectionnéés.
        /// </summary>
        public SerieListData SerieListData
        {
            get { return m_SerieListData; }
            set
            {
                if (value != m_SerieListData)
                {
                    m_SerieListData = value;
                    OnPropertyChanged("SerieListData");
                }
            }
        }

        /// <summary>
        /// Interface de gestion de requete.
        /// </summary>
        public GestionQueryViewModel GestionQuery
        {
            get { return m_GestionQuery; }
        }

        /// <summary>
        /// Propriètè vers l'interface d'accès au recherche.
        /// </summary>
        public SerieSimpleSearchViewModel SimpleSearch
        {
            get
            {
                // Created on first read rather than in the constructor, because a derived
                // constructor sets its own fields only after the base one has run, and the
                // override CreateSearchViewModel needs those fields.
                if (m_SimpleSearch == null)
                {
                    m_SimpleSearch = CreateSearchViewModel(m_Model);
                    // Reinit is called right after creation so the criteria, including a derived
                    // class's restrictions, are in place before the first search.
                    m_SimpleSearch.Reinit();
                }
                return m_SimpleSearch;
            }
        }

        /// <summary>
        /// Méthode de génération d'une interface SerieSmpleSearchViewModel sur le model passer en paramètre
        /// </summary>
        protected virtual SerieSimpleSearchViewModel CreateSearchViewModel(SerieQuery model)
        {
            return new SerieSimpleSearchViewModel(model);
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Indique si l'appel d'une recherche peut avoir lieue
        /// </summary>
        private bool CanSearch
        {
            get { return !IsSearching; }
        }

        /// <summary>
        /// Indique si une recherche est en cours.
        /// </summary>
        public bool IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value != IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged("IsSearching");
                }
            }
        }

        /// <summary>
        /// Lance la recherche
        /// </summary>
        private void Search()
        {
            // Set before the worker starts so CanSearch turns false at once and both commands are
            // disabled while the search runs.
            IsSearching = true;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += SearchBackgroundWorker_DoWork;
            bw.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;

            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Reinit la recherche
        /// </summary>
        private void Reinit()
        {
            SimpleSearch.Reinit();
        }

        private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsSearching = false;
            // WPF does not re-query commands when a background operation ends; this forces the
            // Search and Reinit buttons to re-enable.
            CommandManager.InvalidateRequerySuggested();

            // On error or cancellation the list is cleared with nulls instead of showing results
            // from an earlier search.
            if (e.Error != null || e.Cancelled )
            {
                if (e.Error != null)
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                else
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);

                m_SerieList.Refresh(null, null);
                return;
            }
            // Runs on the UI thread, since a BackgroundWorker raises completion on the creating
            // context, so the list may be updated here.
            m_SerieList.Refresh(m_Model, (ResultList<SerieListData>)e.Result);
        }

        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and must not touch UI-bound objects; the list is only
            // refreshed in the completion handler.
            e.Result = m_SerieList.Load(m_Model);
        }

        #endregion

        #region Commandes

        /// <summary>
        /// Gets the serie list.
        /// </summary>
        public SerieListViewModel List
        {
            get { return m_SerieList; }
        }

        /// <summary>
        /// Commande du lance la recherche des notice en fonction des zones dont le check est actif.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (m_SearchCommand == null)
                {
                    m_SearchCommand = new DelegateCommand(Search, () => CanSearch);
                }
                return m_SearchCommand;
            }
        }

        /// <summary>
        /// Gets the reinit command.
        /// </summary>
        /// <value>
        /// The reinit command.
        /// </value>
        public ICommand ReinitCommand
        {
            get
            {
                if (m_ReinitCommand == null)
                {
                    // Reinit is disabled during a search too, so the query cannot change while the
                    // worker reads it.
                    m_ReinitCommand = new DelegateCommand(Reinit, () => CanSearch);
                }
                return m_ReinitCommand;
            }
        }

        #endregion
    }
}
