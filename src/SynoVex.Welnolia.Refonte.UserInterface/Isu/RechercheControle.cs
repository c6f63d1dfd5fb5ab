/*
 * Runs a quality-control search dialog. The user fills a Query form, ExecuteSearch copies it into
 * a RechercheControleQuery, and a BackgroundWorker sends that query, filtered by the ventilator
 * view model, to the enregistrement service. Results fill XamlTreeView and reload the ventilator,
 * whose Ventilated event reruns the search on the same query. Tree buttons and the create and
 * assign buttons update the Initialisation that Reload loads for the current ISU, then raise
 * fiche-modified events through Events and FicheChanged. The control stays disabled, with a
 * progress window shown, while a search runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.UserInterface.Isu.Util;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using ChangeType = SynoVex.Welnolia.Refonte.ViewModels.Isu.ExtraInfo.ChangeType;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer.RechercheControle;
using SynoVex.Welnolia.Refonte.ViewModels.RechercheControle;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using Constants_Systeme = SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SourceIdLibelle = SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<SynoVex.Welnolia.Refonte.Constants.Global.Source>;
using FournisseurIdLibelle = SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur>;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu
{
    /// <summary>
    ///     Boite de dialogue  permettant d'effectuer une recherche contrôle qualité.
    /// </summary>
    public partial class RechercheControle : INotifyFicheChanged
    {
        #region Fields

        /// <summary>
        /// Current form input, bound to XamlQuery. ResetQuery replaces it with a new instance
        /// rather than clearing the existing one.
        /// </summary>
        Query m_Query;
        /// <summary>
        /// Created once in Initialise. Its IsBusy flag is checked before each start, so two
        /// searches never overlap.
        /// </summary>
        BackgroundWorker m_SearchBackgroundWorker;
        /// <summary>
        /// Progress window shown while a search runs. RunWorkerCompleted closes it and sets the
        /// field back to null.
        /// </summary>
        Window m_ProgressWindow;

        /// <summary>
        /// Initialisation of the current ISU, loaded by Reload. While it is null, every create,
        /// link and assign action returns at once. That is the case for fiche or linked ISU data
        /// and for the parameterless constructor.
        /// </summary>
        Initialisation m_Initialisation;
        /// <summary>
        /// Version taken from the IsuData in Reload and sent unchanged with the AssignRedacteur
        /// call.
        /// </summary>
        int m_VersionRedaction;
        /// <summary>
        /// Redactor id taken from the IsuData in Reload. It is null when the data carries no
        /// redactor.
        /// </summary>
        int? m_IdUtilisateurRedacteur;
        /// <summary>
        /// Single query instance, created in Initialise and handed to the ventilator. ExecuteSearch
        /// overwrites its fields in place, so a search started from Ventilated reuses the values of
        /// the last explicit search.
        /// </summary>
        RechercheControleQuery m_RechercheControleQuery;

        #endregion

        #region Event handlers

        /// <summary>
        ///     This is the interface of INotifyFicheChanged.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = delegate { };

        #endregion

        #region Class Query

        /// <summary>
        ///     This embedded class represents the search query entered by the user.
        /// </summary>
        public class Query : ViewModelBase
        {
            #region Fields

            /// <summary>
            /// Backing field, so PropertyChanged is raised only when the value actually changes.
            /// </summary>
            bool m_IsTitresFocused;

            #endregion

            #region Constructor

            /// <summary>
            ///     This is the constructor.
            /// </summary>
            public Query()
            {
                // Text fields start empty rather than null because ExecuteSearch passes Titres and
                // Auteurs to SplitAndTrim, which calls Split on them directly. By default all
                // three kinds of result are included and only non-digital items are searched.
                Titres = "";
                Auteurs = "";
                Ean = "";
                IncludeOeuvres = true;
                IncludeRevues = true;
                IncludeProduits = true;
                OnlyNonNumerique = true;
            }

            #endregion

            #region Properties

            /// <summary>
            ///     This is the titres of the enregistrement.
            /// </summary>
            public string Titres { get; set; }

            /// <summary>
            ///     This is the auteurs of the enregistrement.
            /// </summary>
            public string Auteurs { get; set; }

            /// <summary>
            ///     This is the EAN of the enregistrement.
            /// </summary>
            public string Ean { get; set; }

            /// <summary>
            ///     This indicates whether to include the Oeuvres.
            /// </summary>
            public bool IncludeOeuvres { get; set; }

            /// <summary>
            ///     This indicates whether to include the Revues.
            /// </summary>
            public bool IncludeRevues { get; set; }

            /// <summary>
            ///     This indicates whether to include the Produits.
            /// </summary>
            public bool IncludeProduits { get; set; }

            /// <summary>
            ///     This indicates whether to include the OnlyNonNumerique.
            /// </summary>
            public bool OnlyNonNumerique { get; set; }

            /// <summary>
            /// Sources to search. ResetQuery sets this to a collection holding only
            /// Source.Welnolia, and ExecuteSearch copies it into the search query when it is not
            /// null.
            /// </summary>
            public System.Collections.Generic.ICollection<Source> SourceCollection { get; set; }
			/// <summary>
			/// Fournisseurs to search, handled the same way as SourceCollection.
			/// </summary>
			public System.Collections.Generic.ICollection<Constants_Systeme.Fournisseur> FournisseurCollection { get; set; }
            /// <summary>
            ///     This indicates whether the focus in on the titres textbox.
            /// </summary>
            public bool IsTitresFocused
            {
                get { return m_IsTitresFocused; }
                set
                {
                    // Equal values are ignored, so rebinding or repeated focus does not raise
                    // extra notifications.
                    if (value != m_IsTitresFocused)
                    {
                        m_IsTitresFocused = value;
                        OnPropertyChanged("IsTitresFocused");
                    }
                }
            }

            #endregion
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     This is the constructor.
        /// </summary>
        public RechercheControle()
        {
            // No IsuData is given here, so m_Initialisation stays null and the action buttons have
            // no effect.
            InitializeComponent();
            Initialise();
            ResetQuery();
        }

        /// <summary>
        ///     This is the distinct constructor.
        /// </summary>
        public RechercheControle(IsuData isuData)
        {
            // Reload runs after Initialise because it needs the tree view and the query form
            // already set up. Reload calls ResetQuery itself.
            InitializeComponent();
            Initialise();
            Reload(isuData);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the command data context, the search worker, the shared query with its
        /// ventilator, role-based button visibility and the source and fournisseur check lists. It
        /// must run before ResetQuery or Reload.
        /// </summary>
        void Initialise()
        {
            // The control's DataContext exposes only the search and reset commands. The query form
            // has its own DataContext, m_Query, set in ResetQuery.
            DataContext = new LocalDataContext(new DelegateCommand(ExecuteSearch),new DelegateCommand( ResetQuery));
            // search worker
            m_SearchBackgroundWorker = new BackgroundWorker();
            // DoWork runs the service call off the UI thread, and RunWorkerCompleted brings the
            // result back to fill the tree.
            m_SearchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
            m_SearchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;

            // ventilator
            m_RechercheControleQuery = new RechercheControleQuery();
            // The ventilator receives the same query object that ExecuteSearch fills, and DoWork
            // later passes that object to its Apply method.
            RechercheControleVentilateurViewModel = new RechercheControleVentilateurViewModel(m_RechercheControleQuery);
            // Each ventilation reruns the search through Ventilateur_Ventilated.
            RechercheControleVentilateurViewModel.Ventilated += Ventilateur_Ventilated;

            // habilitations
            XamlAssignerRedacteurButton.Visibility = CustomPrincipal.ClientIsInRole("Isu.AssignerRedacteur") ? Visibility.Visible : Visibility.Collapsed;
            // Each button is shown only when the client has the matching role. Otherwise it is
            // collapsed, which removes it from the layout.
            XamlCreerEnregistrementButton.Visibility = CustomPrincipal.ClientIsInRole("Isu.CreationTypeOeuvreExNihilo") ? Visibility.Visible : Visibility.Collapsed;
            XamlCreerProduitButton.Visibility = CustomPrincipal.ClientIsInRole("Isu.CreationTypeProduitExNihilo") ? Visibility.Visible : Visibility.Collapsed;
            XamlCreerRevueButton.Visibility = CustomPrincipal.ClientIsInRole("Isu.CreationTypeRevueExNihilo") ? Visibility.Visible : Visibility.Collapsed;

            //Source
            List<SourceIdLibelle> sourceList = new List<SourceIdLibelle>();            
            // Default checked sources: only Source.Welnolia, whatever list is offered.
            Collection<Source> SourceCollectionSelectedList = new Collection<Source>();
            //si on a pas le droit multi on prend la première source (Abes)
            if (CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple"))
                InstanceData.Instance.Global.SourceList.ToList().ForEach(Elem => sourceList.Add(new SourceIdLibelle((Source)Elem.Id, Elem.Libelle)));
            else
                sourceList.Add(new SourceIdLibelle(Source.Welnolia, ((Source)((int)Source.Welnolia)).ToString()));

            // Welnolia is added unconditionally, so the count test below is true whenever this
            // branch is reached.
            SourceCollectionSelectedList.Add(Source.Welnolia);
            // The check list is built only when the newly created query already holds a
            // SourceCollection. Otherwise m_SourceCollection stays null.
            if (m_RechercheControleQuery.SourceCollection != null)
            {

                // The view model wraps the query's own collection, so checking an entry acts on
                // that collection, offering the role-based sourceList.
                m_SourceCollection = new CheckedIdCollectionViewModel<Source>(m_RechercheControleQuery.SourceCollection, sourceList, false);
                if (SourceCollectionSelectedList.Count > 0)
                    m_SourceCollection.SetCheckedIds(SourceCollectionSelectedList);
            }

            //Fournisseur
            var fournisseurList = new List<FournisseurIdLibelle>();
            // Same scheme as sources: every fournisseur from the global list with the
            // FournisseurMulti role, otherwise only Welnolia, which is checked by default.
            Collection<Constants_Systeme.Fournisseur> FournisseurCollectionSelectedList = new Collection<Constants_Systeme.Fournisseur>();

            // With the role, each entry of the global list is converted to a typed IdLibelle by
            // casting its Id to the enum.
            if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
                InstanceData.Instance.Global.FournisseurList.ToList().ForEach(Elem => fournisseurList.Add(new FournisseurIdLibelle((Constants_Systeme.Fournisseur)Elem.Id, Elem.Libelle)));
            else
                fournisseurList.Add(new FournisseurIdLibelle(Constants_Systeme.Fournisseur.Welnolia, ((Constants_Systeme.Fournisseur)((int)Constants_Systeme.Fournisseur.Welnolia)).ToString()));
            // Welnolia is checked by default whatever the role.
            FournisseurCollectionSelectedList.Add(Constants_Systeme.Fournisseur.Welnolia);
            // As for sources, m_FournisseurCollection stays null when the query has no
            // FournisseurCollection.
            if (m_RechercheControleQuery.FournisseurCollection != null)
            {
                // Wraps the query's FournisseurCollection, offering the role-based
                // fournisseurList.
                m_FournisseurCollection = new CheckedIdCollectionViewModel<Constants_Systeme.Fournisseur>(m_RechercheControleQuery.FournisseurCollection, fournisseurList, false);
                if (FournisseurCollectionSelectedList.Count > 0)
                    m_FournisseurCollection.SetCheckedIds(FournisseurCollectionSelectedList);
            }
        }    
        
        /// <summary>
        /// Reruns the search after a ventilation without re-reading the form and without clearing
        /// the ventilator, so DoWork applies the new selection to the last query. The query
        /// argument is not used.
        /// </summary>
        void Ventilateur_Ventilated(object query)
        {
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException while busy, so a
            // ventilation that arrives during a search is ignored.
            if (m_SearchBackgroundWorker.IsBusy) return;

            // Old results are cleared before the new search so that the tree never mixes two
            // result sets.
            XamlTreeView.Items.Clear();
            Utils.ScrollToTop(XamlTreeView, 2);

            // don't allow the user to do anything else
            IsEnabled = false;

            // Disabling the control and showing this window together block user input until
            // RunWorkerCompleted restores both.
            m_ProgressWindow = new SimpleProgressWindow(this) { Title = "Recherche en cours" };
            m_ProgressWindow.Show();

            m_SearchBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        ///     This is the ventilator view model.
        /// </summary>
        public RechercheControleVentilateurViewModel RechercheControleVentilateurViewModel { get; private set; }
        /// <summary>
        /// Check-list view model over the query's sources, set in Initialise. It stays null when
        /// the query had no SourceCollection.
        /// </summary>
        public CheckedIdCollectionViewModel<Source> m_SourceCollection { get; private set; }
        /// <summary>
        /// Check-list view model over the query's fournisseurs, set in Initialise, with the same
        /// null case as the source list.
        /// </summary>
        public CheckedIdCollectionViewModel<Constants_Systeme.Fournisseur> m_FournisseurCollection { get; private set; }
        // reload query from the specified id
        void Reload(IsuData isuData)
        {
            // get some data
            int idIsu = isuData.IdIsu;
            // Version and redactor are kept for later calls, even when the ISU is a fiche or
            // linked.
            m_VersionRedaction = isuData.VersionRedaction;
            m_IdUtilisateurRedacteur = null;
            // Without a redactor on the data, the id stays null.
            if (isuData.UtilisateurRedacteur != null) m_IdUtilisateurRedacteur = isuData.UtilisateurRedacteur.Id;

            // The form and tree are reset before the fiche or linked check, so every reload starts
            // from an empty form.
            ResetQuery();
            XamlTreeView.Items.Clear();

            // A fiche or linked ISU gets no Initialisation, which turns every action handler into
            // a no-op.
            if (isuData.IsFiche || isuData.IsLinked)
            {
                m_Initialisation = null;
                return;
            }

            // On a failed load the error is shown and m_Initialisation keeps its previous value,
            // which is null when Reload is called from the constructor.
            try
            {
                // The service client is disposed by the using block as soon as the call returns.
                using (ServiceHolder<IEnregistrementDomainService> client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    m_Initialisation = client.Proxy.GetInitialisation(idIsu);
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Chargement de la fiche", ex);
            }
        }
    
        /// <summary>
        /// Replaces the form model with defaults. It also serves as the reset command, so it runs
        /// on the UI thread alongside the bindings.
        /// </summary>
        void ResetQuery()
        {
            m_Query = new Query();
            
            // Defaults select only Welnolia for both source and fournisseur, whatever the
            // role-based lists built in Initialise offer.
            m_Query.SourceCollection = new Collection<Source>();
            m_Query.SourceCollection.Add(Source.Welnolia);
            m_Query.FournisseurCollection = new Collection<Constants_Systeme.Fournisseur>();
            m_Query.FournisseurCollection.Add(Constants_Systeme.Fournisseur.Welnolia);


            // Rebinding is needed because m_Query is a new object. Controls bound to the old
            // instance would not see it otherwise.
            XamlQuery.DataContext = m_Query;

            // Set after the DataContext is assigned, so the binding is attached when
            // PropertyChanged fires. A new Query starts at false, so this assignment always raises
            // the notification.
            m_Query.IsTitresFocused = true;
        }

        /// <summary>
        ///     This split the text and returns not null result.
        /// </summary>
        public static IList<string> SplitAndTrim(string text)
        {
            // Splits on carriage returns, line feeds and semicolons, trims each piece and drops
            // empty ones. Example: "  Dupont ;\r\nMartin;;" splits into "  Dupont ", "", "",
            // "Martin", "", "" and returns ["Dupont", "Martin"]. A null text throws
            // NullReferenceException.
            return text
                .Split(new[] { '\r', '\n', ';' })
                .Select(line => new { line, trimmed = line.Trim() })
                .Where(e => e.trimmed.Length > 0)
                .Select(e => e.trimmed)
                .ToList();
        }

        /// <summary>
        /// Starts a new search from the form: it copies the form into the shared query, resets
        /// ventilation, then runs the worker.
        /// </summary>
        void ExecuteSearch()
        {
            // Ignored while a search runs, for the same reason as in Ventilateur_Ventilated.
            if (m_SearchBackgroundWorker.IsBusy) return;

            XamlTreeView.Items.Clear();
            Utils.ScrollToTop(XamlTreeView, 2);

            // The ventilator and the marque and serie ventilation lists are cleared, so a new
            // search does not carry the narrowing chosen after the previous one.
            RechercheControleVentilateurViewModel.Clear();

            // Titres and Auteurs become lists of terms. Ean is passed as typed, without trimming
            // or splitting.
            m_RechercheControleQuery.Titres = SplitAndTrim(m_Query.Titres);
            m_RechercheControleQuery.Auteurs = SplitAndTrim(m_Query.Auteurs);
            m_RechercheControleQuery.Ean = m_Query.Ean;
            // This dialog never restricts the search to OPP.
            m_RechercheControleQuery.OnlyOpp = false;
            m_RechercheControleQuery.IncludeOeuvres = m_Query.IncludeOeuvres;
            m_RechercheControleQuery.IncludeRevues = m_Query.IncludeRevues;
            m_RechercheControleQuery.IncludeProduits = m_Query.IncludeProduits;
            m_RechercheControleQuery.OnlyNonNumerique = m_Query.OnlyNonNumerique;

            // Copying into a HashSet removes duplicates. If the form collection is null, the query
            // keeps the value from the previous search.
            if (m_Query.SourceCollection != null)
            {
                m_RechercheControleQuery.SourceCollection = new HashSet<Source>(m_Query.SourceCollection);
            }
			
			if (m_Query.FournisseurCollection != null)
            {
                m_RechercheControleQuery.FournisseurCollection = new HashSet<Constants_Systeme.Fournisseur>(m_Query.FournisseurCollection);
            }

            // Ventilation selections from the previous search are removed here, and ExecuteSearch
            // leaves them to the ventilator to fill again.
            m_RechercheControleQuery.VentilationIdMarque.Clear();
            m_RechercheControleQuery.VentilationIdSerie.Clear();

            // don't allow the user to do anything else
            IsEnabled = false;

            // Same busy-state setup as in Ventilateur_Ventilated. RunWorkerCompleted undoes it.
            m_ProgressWindow = new SimpleProgressWindow(this) { Title = "Recherche en cours" };
            m_ProgressWindow.Show();

            m_SearchBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and touches no UI elements. Any exception, including one from
        /// the service, reaches RunWorkerCompleted through e.Error.
        /// </summary>
        void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Apply returns the query actually sent, with the current ventilator selection applied
            // to the shared query.
            var query = RechercheControleVentilateurViewModel.Apply(m_RechercheControleQuery);

            using (var client = ServiceFactory.CreateService<IEnregistrementService>())
                e.Result = client.Proxy.SearchRechercheControle(query);
        }

        /// <summary>
        /// Called back on the UI thread, because the worker was started there. The progress window
        /// is closed and the control re-enabled before any result or error is handled, so a message
        /// box never appears behind a disabled control.
        /// </summary>
        void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // release the progress bar
            m_ProgressWindow.Close();
            m_ProgressWindow = null;

            IsEnabled = true;

            // Parser errors get a dedicated display. Any other error shows its message under a
            // generic search-error title.
            if (e.Error != null)
            {
                QueryParserException queryParserException = e.Error as QueryParserException;
                if (queryParserException != null)
                    UIVisualizerService.ShowError(queryParserException);
                else
                    UIVisualizerService.ShowError(MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
            }
            else
            {
                // A null result leaves the tree empty without any message.
                if (e.Result != null)
                {
                    RechercheControleResultTree result = (RechercheControleResultTree)e.Result;
                   
                    // When all three lists are empty, an information message is shown and the
                    // ventilator is not reloaded, so it keeps the state cleared before the search.
                    if (result.Oeuvres.Count == 0 && result.Enregistrements.Count == 0 && result.SerieRevues.Count == 0)
                    {
                        UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Pas de résultats pour cette recherche", "");
                        return;
                    }
                    // The tree is filled first, then the ventilator is rebuilt from the same
                    // result for the next narrowing.
                    ResultTreeUtil.ConvertTree(XamlTreeView.Items, result);
                    RechercheControleVentilateurViewModel.Reload(result);
                }
            }
        }


        /// <summary>
        /// Handles tree buttons on an oeuvre node. Only "createFromOeuvre" is known; it links the
        /// Initialisation to this oeuvre and to its nearest OPP ancestor.
        /// </summary>
        void HandleButtonClick(OeuvreNode oeuvreNode, string action)
        {
            if (m_Initialisation == null) return;

            if (action == "createFromOeuvre")
            {
                // Only the first id of IdsOeuvre is used.
                int idOeuvre = oeuvreNode.Data.IdsOeuvre[0];
                int? idOeuvreParente = null;
                // An OPP node has no OPP parent. Otherwise the loop climbs to the first OPP
                // ancestor. Example: a node under A (not OPP) under B (OPP) gets B's first oeuvre
                // id; with no OPP ancestor the parent stays null.
                if (oeuvreNode.Data.IdCategorie != Constants.Oeuvre.Categorie.IdOPP)
                {
                    for (OeuvreNode node = oeuvreNode.ParentNode; node != null; node = node.ParentNode)
                    {
                        if (node.Data.IdCategorie == Constants.Oeuvre.Categorie.IdOPP)
                        {
                            idOeuvreParente = node.Data.IdsOeuvre[0];
                            break;
                        }
                    }
                }

                // we are only concerned about Oeuvres
                m_Initialisation.IdOeuvre = idOeuvre;
                m_Initialisation.IdOeuvreOpp = idOeuvreParente;

                // Stays LinkedToOeuvre unless a lock violation occurs. After any other exception
                // the error is shown but the events still carry LinkedToOeuvre.
                var changeType = ChangeType.LinkedToOeuvre;
                try
                {
                    using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        client.Proxy.UpdateInitialisation(m_Initialisation);
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    changeType = ChangeType.UpdateFailed;
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Création d'une œuvre", ex);
                }
                // Both the global Events notification and this control's FicheChanged are raised
                // with the same ExtraInfo.
                var extraInfo = new ExtraInfo { Change = changeType };
                Events.RaiseFicheModified(this, extraInfo);
                FicheChanged.Invoke(this, extraInfo);
            }
            else
            {
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "cette fonctionnalité n'existe pas", "");
            }
        }

        /// <summary>
        /// Handles tree buttons on a serie-revue node. Only "createFromRevue" is known; it stores
        /// the revue id on the Initialisation.
        /// </summary>
        void HandleButtonClick(SerieRevueNode revueNode, string action)
        {
            if (m_Initialisation == null) return;

            if (action == "createFromRevue")
            {
                int id = revueNode.Data.IdSerieRevue;

                // we are only concerned about Revues
                m_Initialisation.IdSerieRevue = id;

                // The change type follows the same rule as for oeuvres: UpdateFailed on a lock
                // violation, otherwise LinkedToRevue even after another exception.
                var changeType = ChangeType.LinkedToRevue;
                try
                {
                    using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        client.Proxy.UpdateInitialisation(m_Initialisation);
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    changeType = ChangeType.UpdateFailed;
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Création d'une revue", ex);
                }

                var extraInfo = new ExtraInfo { Change = changeType };
                Events.RaiseFicheModified(this, extraInfo);
                FicheChanged.Invoke(this, extraInfo);
            }
            else
            {
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "cette fonctionnalité n'existe pas", "");
            }
        }

        /// <summary>
        /// Handles the four enregistrement actions. Each one sets fields of the Initialisation,
        /// saves it and raises the fiche events. Unknown actions show a message and change nothing.
        /// </summary>
        void HandleButtonClick(EnregistrementNode enregistrementNode, string action)
        {
            if (m_Initialisation == null) return;

            // Each case assigns both variables or returns, so both are definitely assigned after
            // the switch.
            ChangeType changeType;
            string description;

            switch (action)
            {
                case "linkToEnregistrement":
                    // Linking sets only IdEnregistrementLie. Fields set by earlier actions on this
                    // Initialisation are kept.
                    m_Initialisation.IdEnregistrementLie = enregistrementNode.Data.IdEnregistrement;
                    changeType = ChangeType.LinkedToEnregistrement;
                    description = "Lier vers un enregistrement";
                    break;
                // Réédition, volume and other-edition actions all clone the selected record
                // through IdEnregistrementClone. The last two add their own flag.
                case "rééditionEnregistrement":
                    m_Initialisation.IdEnregistrementClone = enregistrementNode.Data.IdEnregistrement;
                    changeType = ChangeType.RééditionEnregistrement;
                    description = "Réédition";
                    break;
                case "créerUnVolumeEnregistrement":
                    m_Initialisation.IdEnregistrementClone = enregistrementNode.Data.IdEnregistrement;
                    m_Initialisation.CréerUnVolume = true;
                    changeType = ChangeType.CréerUnVolumeEnregistrement;
                    description = "Créer un volume";
                    break;
                case "copierAutreÉditionEnregistrement":
                    m_Initialisation.IdEnregistrementClone = enregistrementNode.Data.IdEnregistrement;
                    m_Initialisation.CopierAutreÉdition = true;
                    changeType = ChangeType.CopierAutreÉditionEnregistrement;
                    description = "Copier autre édition";
                    break;
                default:
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "cette fonctionnalité n'existe pas", "");
                    return;
            }

            try
            {
                using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    client.Proxy.UpdateInitialisation(m_Initialisation);
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, false);
                changeType = ChangeType.UpdateFailed;
            }
            catch (EnregistrementContenuLoopException)
            {
                // A loop among contained records aborts the action. No fiche event is raised, so
                // the user can pick another record: the refused action's fields are cleared, or the
                // next action would send them again.
                m_Initialisation.IdEnregistrementLie = m_Initialisation.IdEnregistrementClone = null;
                m_Initialisation.CréerUnVolume = m_Initialisation.CopierAutreÉdition = false;
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "La présence d'une boucle d'enregistrements contenus a été détectée - veuillez sélectionner un enregistrement différent", "La présence d'une boucle d'enregistrements contenus a été détectée");

                return;
            }
            catch (Exception ex)
            {
                // The action's description serves as the error dialog title.
                ExceptionDiagnostics.ShowExceptionMessageBox(description, ex);
            }

            // Except in the loop case, the events are raised after every attempt, with
            // UpdateFailed only for a lock violation.
            var extraInfo = new ExtraInfo { Change = changeType };
            Events.RaiseFicheModified(this, extraInfo);
            FicheChanged.Invoke(this, extraInfo);
        }

        /// <summary>
        /// Marks the Initialisation as a new oeuvre and saves it. ExtraInfo stays null unless a
        /// lock violation occurs, so a successful or otherwise failed save raises both events with
        /// null.
        /// </summary>
        void CreateEnregistrement()
        {
            if (m_Initialisation == null) return;
            m_Initialisation.IsNewOeuvre = true;

            ExtraInfo extraInfo = null;
            try
            {
                using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    client.Proxy.UpdateInitialisation(m_Initialisation);
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, false);

                extraInfo = new ExtraInfo { Change = ChangeType.UpdateFailed };
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Création d'un enregistrement ex-nihilo", ex);
            }
            // Raised in every case except when m_Initialisation is null.
            Events.RaiseFicheModified(this, extraInfo);
            FicheChanged.Invoke(this, extraInfo);
        }

        /// <summary>
        /// Same pattern as CreateEnregistrement, with IsNewRevue set.
        /// </summary>
        void CreateRevue()
        {
            if (m_Initialisation == null) return;
            m_Initialisation.IsNewRevue = true;

            ExtraInfo extraInfo = null;
            try
            {
                using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    client.Proxy.UpdateInitialisation(m_Initialisation);
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, false);

                extraInfo = new ExtraInfo { Change = ChangeType.UpdateFailed };
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Création d'une revue ex-nihilo", ex);
            }
            Events.RaiseFicheModified(this, extraInfo);
            FicheChanged.Invoke(this, extraInfo);
        }

        /// <summary>
        /// Same pattern as CreateEnregistrement, with IsNewProduit set.
        /// </summary>
        void CreateProduit()
        {
            if (m_Initialisation == null) return;
            m_Initialisation.IsNewProduit = true;

            ExtraInfo extraInfo = null;
            try
            {
                using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    client.Proxy.UpdateInitialisation(m_Initialisation);
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, false);

                extraInfo = new ExtraInfo { Change = ChangeType.UpdateFailed };
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Création d'un produit ex-nihilo", ex);
            }
            Events.RaiseFicheModified(this, extraInfo);
            FicheChanged.Invoke(this, extraInfo);
        }

        /// <summary>
        /// Loads the users with code "RED", lets the user pick one in a dialog, then assigns the
        /// ISU through the domain service using the version kept by Reload.
        /// </summary>
        void AssignerRedacteur()
        {
            if (m_Initialisation == null) return;

            IList<IdCodeLibelle<int>> utilisateurs;
            try
            {
                // If the user list cannot be loaded, the error dialog is shown and nothing is
                // assigned.
                using (var client = ServiceFactory.CreateService<ISystemeService>())
                    utilisateurs = client.Proxy.GetUtilisateursPP("RED");
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog("Chargement de la liste des utilisateurs", ex);
                return;
            }
            // The "aucun" entry at index 0, with id 0, is offered so that the user can choose no
            // redactor.
            utilisateurs.Insert(0, new IdCodeLibelle<int>(0, "aucun", "Aucun rédacteur"));

            var utilisateurPicker = new UtilisateurPickerViewModel(utilisateurs);
            // ExecuteDialog returns a nullable bool; null counts as a cancel, and nothing is
            // assigned or raised.
            if (EditDialogViewModel.ExecuteDialog("UtilisateurPicker", utilisateurPicker, "Assigner à un rédacteur") ?? false)
            {
                int? idUtilisateurRedacteur = utilisateurPicker.IdUtilisateur;

                // need to notify ISU client since the change is done in the background (i.e. not by the editor form)
                var changeType = ChangeType.AssignedRedacteur;
                try
                {
                    using (var client = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        client.Proxy.AssignRedacteur(m_Initialisation.IdIsu, m_VersionRedaction, idUtilisateurRedacteur);
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    changeType = ChangeType.UpdateFailed;
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Assigner à un rédacteur", ex);
                }
                var extraInfo = new ExtraInfo { Change = changeType };
                Events.RaiseFicheModified(this, extraInfo);
                FicheChanged.Invoke(this, extraInfo);
            }
        }

        private void XamlCreerEnregistrementButton_Click(object sender, RoutedEventArgs e)
        {
            CreateEnregistrement();
        }

        private void XamlCreerRevueButton_Click(object sender, RoutedEventArgs e)
        {
            CreateRevue();
        }

        private void XamlCreerProduitButton_Click(object sender, RoutedEventArgs e)
        {
            CreateProduit();
        }

        private void XamlAssignerRedacteurButton_Click(object sender, RoutedEventArgs e)
        {
            AssignerRedacteur();
        }

        /// <summary>
        /// Shared click handler for the buttons in the tree. The action name comes from the
        /// button's Tag and the node from its DataContext. A click from anything other than a
        /// button with a string Tag is left unhandled.
        /// </summary>
        private void XamlTreeButton_Click(object sender, RoutedEventArgs e)
        {
            // extract arguments
            Button button = e.OriginalSource as Button;
            if (button == null) return;
            string action = button.Tag as string;
            if (action == null) return;
            object node = button.DataContext;
            // The node type picks the HandleButtonClick overload. Other node types do nothing but
            // are still marked handled.
            if (node is OeuvreNode)
            {
                HandleButtonClick((OeuvreNode)node, action);
            }
            else if (node is SerieRevueNode)
            {
                HandleButtonClick((SerieRevueNode)node, action);
            }
            else if (node is EnregistrementNode)
            {
                HandleButtonClick((EnregistrementNode)node, action);
            }
            // Marking the event handled stops the click from bubbling further up the tree.
            e.Handled = true;
        }

        private void XamlQueryTextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Alt+Enter handling for the query text boxes is delegated to the shared helper.
            Utils.TextBox_PreviewKeyDown_AltEnterHandler(sender, e);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The control's DataContext, exposing the search and reset commands. Its properties are
        /// set only in the constructor.
        /// </summary>
        public class LocalDataContext
        {
            public LocalDataContext(ICommand rechercherCommand,ICommand reinitCommand)
             {
                RechercherCommand = rechercherCommand;
                ReinitCommand = reinitCommand;
            }
            /// <summary>
            ///     Search command.
            /// </summary>
            public ICommand RechercherCommand { get; private set; }
            /// <summary>
            ///     Reset command.
            /// </summary>
            public ICommand ReinitCommand { get; private set; }        }
        #endregion
    }
}
