/*
 * Runs the editing screen for one enregistrement. It loads a shared EnregistrementViewModel, fills
 * FicheParts with one part per section, and sets MainContent when a part's activation command
 * runs. The section commands are created once in the constructor. The bloc-titre commands are
 * recreated on every rebuild and indexed both by position and by bloc id. Changes reported by the
 * main content go through MainContent_FicheChanged into Refresh, which reloads the model, rebuilds
 * the parts and then activates a part chosen from the ExtraInfo change type. Closing goes through
 * CanClose, which can prompt the user and send them to a part instead, and then OnClose, which
 * detaches the model and static event handlers.
 */
using SynoVex.Welnolia.Refonte.UserInterface.Isu;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Welnolia.Refonte.ViewModels.RechercheControle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Ref = SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using WelnoliaUtility;
using System.Configuration;
using System.Reflection;

namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
    /// <summary>
    /// Implements INotifyFicheChanged by passing ExtraInfo changes from its main content on to its
    /// own FicheChanged listeners.
    /// </summary>
    public class EnregistrementEditViewModel : FicheEntiteViewModel, INotifyFicheChanged
    {

        #region Private fields

        /// <summary>
        /// Source of Data and IsuData for every part. Its PropertyChanged event is subscribed in
        /// the constructor and released in OnClose.
        /// </summary>
        private readonly EnregistrementViewModel m_Model;

        private readonly ICommand m_ActivateSyntheseCommand;
        private readonly ICommand m_ActivateOeuvreProduitCommand;
        private readonly ICommand m_ActivateRechercheControleCommand;
        /// <summary>
        /// Activation commands in the same order as the matching list in m_Model.Data, so the
        /// command at index i opens the block at index i. The three lists are recreated by each
        /// ConstructFicheParts.
        /// </summary>
        private List<ICommand> m_ActivateBlocTitreEnsembleList;
        private List<ICommand> m_ActivateBlocTitreCourantList;
        private List<ICommand> m_ActivateBlocTitreContenuList;
        /// <summary>
        /// Maps a bloc-titre id to its activation command across all three block lists, so a change
        /// that names a block id can reselect that block after a rebuild. Dictionary.Add throws if
        /// the same id appears twice.
        /// </summary>
        private Dictionary<Int64, ICommand> m_BlocIdToActivateCommandDictionary;
        private readonly ICommand m_ActivateGroupesDeTitresCommand;
        private readonly ICommand m_ActivateBlocTitreRevueCommand;
        private readonly ICommand m_ActivateBlocTitreProduitCommand;
        private readonly ICommand m_ActivateIndexationCommand;
        private readonly ICommand m_ActivateEnregistrementCommercialCommand;
        private readonly ICommand m_ActivateEnregistrementPhysiqueCommand;
        private readonly ICommand m_ActivateResumeNotesCommand;
        private readonly ICommand m_ActivateElementsDeCouvertureCommand; 
        private readonly ICommand m_ActivateEvenementsCommand;
        private readonly ICommand m_ActivateCommercialisationParCommand;
        private readonly ICommand m_ActivateIsuValidationCommand;
        private readonly ICommand m_ActivateGestionCommand;
        /// <summary>
        /// Stays null unless the constructor receives allowSuppression. ConstructFicheParts adds
        /// the Suppression part only when this is set.
        /// </summary>
        private readonly ICommand m_ActivateSuppressionCommand;

        /// <summary>
        /// Set only when a Recherche/Controle part is built, so ActivateRechercheControle can show
        /// its ventilator inside that part's preview. Each rebuild resets it to null first.
        /// </summary>
        private HeaderedApercuViewModel m_RechercheControleHeaderedApercuViewModel;

        #endregion

        #region Constructor / Initialization methods

        /// <summary>
        /// Commands and header are built synchronously. A deleted record stops there. Otherwise, if
        /// loading succeeded, the parts are built later on the dispatcher, so FicheParts has no
        /// entries right after construction.
        /// </summary>
        public EnregistrementEditViewModel(EntiteReference entiteReference, bool allowSuppression)
            : base(entiteReference)
        {
            // This check runs after the base constructor has already received the reference.
            if (entiteReference == null)
            {
                throw new ArgumentNullException("entiteReference");
            }

            m_Model = EnregistrementViewModel.FindOrCreate(entiteReference, true);
            // Lets IsDeleted and Data changes on the model update this fiche's state, title and
            // tooltip.
            m_Model.PropertyChanged += Synthese_PropertyChanged;

            Header = new EnregistrementHeaderViewModel(m_Model);

            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateOeuvreProduitCommand = new DelegateCommand(ActivateOeuvreProduit);
            m_ActivateRechercheControleCommand = new DelegateCommand(ActivateRechercheControle);
            m_ActivateGroupesDeTitresCommand = new DelegateCommand(ActivateGroupesDeTitres);
            m_ActivateBlocTitreRevueCommand = new DelegateCommand(ActivateBlocTitreRevue);
            m_ActivateBlocTitreProduitCommand = new DelegateCommand(ActivateBlocTitreProduit);
            m_ActivateIndexationCommand = new DelegateCommand(ActivateIndexation);
            m_ActivateEnregistrementCommercialCommand = new DelegateCommand(ActivateEnregistrementCommercial);
            m_ActivateEnregistrementPhysiqueCommand = new DelegateCommand(ActivateEnregistrementPhysique);
            m_ActivateResumeNotesCommand = new DelegateCommand(ActivateResumeNotes);
            m_ActivateElementsDeCouvertureCommand = new DelegateCommand(ActivateElementsDeCouverture);
            m_ActivateEvenementsCommand = new DelegateCommand(ActivateEvenements);
            m_ActivateCommercialisationParCommand = new DelegateCommand(ActivateCommercialisationPar);
            m_ActivateIsuValidationCommand = new DelegateCommand(ActivateIsuValidation);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestionCommand);
            // Without allowSuppression the command stays null and no Suppression part is ever
            // built.
            if (allowSuppression)
            {
                m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppressionCommand);
            }

            // A deleted record gets no parts and no title. Its deleted state is copied onto the
            // fiche and construction ends here.
            if (m_Model.IsDeleted)
            {
                IsDeleted = true;
                return;
            }

            // When loading failed, nothing is queued and the fiche stays without parts.
            if (!m_Model.LoadError)
            {
                // BeginInvoke permet d'éviter de bloquer la construction de la fiche pendant le build de la bulle d'info. Do not remove...
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        // A null ExtraInfo makes ConstructFicheParts pick the default part from
                        // the kind of record, not from a change type.
                        ConstructFicheParts(null);
                        UpdateTitleAndTooltip();
                    }));
            }
        }

        #endregion

        #region Activation methods

        /// <summary>
        /// Tells EnsureIsuDataClean whether Synthese is already the selected part, then builds
        /// fresh Synthese content. The NoReload variant skips that ISU step and is the one used
        /// after a rebuild.
        /// </summary>
        private void ActivateSynthese()
        {
            m_Model.EnsureIsuDataClean(IsSelectedIndex(m_ActivateSyntheseCommand));
            ActivateSyntheseNoReload();
        }

        private void ActivateSyntheseNoReload()
        {
            // Each activation creates a new synthesis view model wrapped in a toolbar overlay.
            MainContent = new ToolbarOverlayViewModel()
            {
                Content = new EnregistrementSyntheseViewModel(m_Model)
            };

            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        /// <summary>
        /// Clearing the selection and calling Refresh(null) reloads the model and rebuilds the
        /// parts. That rebuild runs its own default activation, and the following call then
        /// replaces MainContent with the oeuvre-produit view and selects it.
        /// </summary>
        private void ActivateOeuvreProduit()
        {
            SelectedIndex = -1;
            Refresh(null);
            ActivateOeuvreProduitNoRefresh();
        }

        private void ActivateOeuvreProduitNoRefresh()
        {
            // Takes its id from EntiteReference rather than from m_Model.Data, and passes this
            // fiche to the view.
            MainContent = new OeuvreProduitViewModel(EntiteReference.Id, this);
            SetSelectedIndexTo(m_ActivateOeuvreProduitCommand);
        }

        private void ActivateRechercheControle()
        {
            // Activating the part that is already selected does nothing, so the current
            // Recherche/Controle view and its state are kept.
            if (IsSelectedIndex(m_ActivateRechercheControleCommand))
            {
                return;
            }

            // Recherche/Controle applies only when data is loaded and the record is neither in
            // redaction, nor has a fiche, nor is linked. In any of those cases neither the content
            // nor the selection changes.
            if (m_Model.Data == null || m_Model.Data.IsRedaction || m_Model.Data.IsFiche || m_Model.Data.IsLinked)
            {
                return;
            }

            // Runs before IsuData is read, so RechercheControle is built on the state
            // EnsureIsuDataClean leaves.
            m_Model.EnsureIsuDataClean();
            var rc = new RechercheControle(m_Model.IsuData);
            MainContent = rc;

            // The header exists only if ConstructFicheParts built the Recherche/Controle part. The
            // ventilator is then placed in that part's preview and expanded.
            if (m_RechercheControleHeaderedApercuViewModel != null)
            {
                m_RechercheControleHeaderedApercuViewModel.Content = rc.RechercheControleVentilateurViewModel;
                m_RechercheControleHeaderedApercuViewModel.IsExpanded = true;
            }

            SetSelectedIndexTo(m_ActivateRechercheControleCommand);
        }

        /// <summary>
        /// i was bound into the command when the parts were built. It indexes both
        /// m_ActivateBlocTitreEnsembleList and m_Model.Data.BlocTitreEnsembleList, which
        /// ConstructFicheParts fills in the same order.
        /// </summary>
        private void ActivateBlocTitreEnsemble(Int32 i)
        {
            if (IsSelectedIndex(m_ActivateBlocTitreEnsembleList[i]))
            {
                return;
            }

            // Removes any ventilator left on another block preview, so only the newly selected
            // block shows one.
            RemoveVentilators();
            BlocTitreSummaryData blocTitreSummaryData = m_Model.Data.BlocTitreEnsembleList[i];
            var blocTitreMainContent = new BlocTitreMainContent(m_Model.Data.IdEnregistrement, blocTitreSummaryData.Id, this);
            MainContent = blocTitreMainContent;
            // Selects the part first, because SetSelectedIndexAndVentilator finds the preview to
            // update through SelectedPart.
            SetSelectedIndexAndVentilator(m_ActivateBlocTitreEnsembleList[i], blocTitreMainContent.RechercheControleVentilateurViewModel);
        }

        /// <summary>
        /// Same flow as ActivateBlocTitreEnsemble, over the titre courant command list and data
        /// list.
        /// </summary>
        private void ActivateBlocTitreCourant(Int32 i)
        {
            if (IsSelectedIndex(m_ActivateBlocTitreCourantList[i]))
            {
                return;
            }

            RemoveVentilators();
            BlocTitreSummaryData blocTitreSummaryData = m_Model.Data.BlocTitreCourantList[i];
            var blocTitreMainContent = new BlocTitreMainContent(m_Model.Data.IdEnregistrement, blocTitreSummaryData.Id, this);
            MainContent = blocTitreMainContent;
            SetSelectedIndexAndVentilator(m_ActivateBlocTitreCourantList[i], blocTitreMainContent.RechercheControleVentilateurViewModel);
        }

        /// <summary>
        /// Same flow as ActivateBlocTitreEnsemble, over the titre contenu command list and data
        /// list.
        /// </summary>
        private void ActivateBlocTitreContenu(Int32 i)
        {
            if (IsSelectedIndex(m_ActivateBlocTitreContenuList[i]))
            {
                return;
            }

            RemoveVentilators();
            BlocTitreSummaryData blocTitreSummaryData = m_Model.Data.BlocTitreContenuList[i];
            var blocTitreMainContent = new BlocTitreMainContent(m_Model.Data.IdEnregistrement, blocTitreSummaryData.Id, this);
            MainContent = blocTitreMainContent;
            SetSelectedIndexAndVentilator(m_ActivateBlocTitreContenuList[i], blocTitreMainContent.RechercheControleVentilateurViewModel);
        }

        /// <summary>
        /// Reaches the preview only through SelectedPart after selection. If that part's preview is
        /// not a HeaderedApercuViewModel holding a BlockTitreApercuViewModel, the ventilator is
        /// dropped without effect.
        /// </summary>
        private void SetSelectedIndexAndVentilator(ICommand command, RechercheControleVentilateurViewModel rcvm)
        {
            SetSelectedIndexTo(command);

            var selectedPart = SelectedPart;
            if (selectedPart == null)
            {
                return;
            }

            var havm = selectedPart.Apercu as HeaderedApercuViewModel;
            if (havm == null)
            {
                return;
            }

            var btavm = havm.Content as BlockTitreApercuViewModel;
            if (btavm == null)
            {
                return;
            }

            btavm.RechercheControleVentilateur = rcvm;
        }

        /// <summary>
        /// Walks every part and clears the ventilator on each block preview that has one. String
        /// previews and non-block contents are skipped by the as-casts.
        /// </summary>
        private void RemoveVentilators()
        {
            foreach ( var btavm in 
                (from fp in FicheParts
                    let havm = fp.Apercu as HeaderedApercuViewModel
                    where havm != null
                    let btavm = havm.Content as BlockTitreApercuViewModel
                    where btavm != null && btavm.RechercheControleVentilateur != null
                    select btavm
                    ) )
            {
                btavm.RechercheControleVentilateur = null;
            }
        }

        /// <summary>
        /// Unlike the bloc-titre activations, there is no already-selected check here, so each run
        /// builds new content.
        /// </summary>
        private void ActivateGroupesDeTitres()
        {
            MainContent = new GroupesDeTitresMainContent(m_Model.Data.IdEnregistrement, this);
            SetSelectedIndexTo(m_ActivateGroupesDeTitresCommand);
        }

        /// <summary>
        /// Only revue records use this part. Single requires BlocTitreCourantList to hold exactly
        /// one block and throws otherwise.
        /// </summary>
        private void ActivateBlocTitreRevue()
        {
            if (!m_Model.Data.IsRevue)
            {
                return;
            }

            var blocTitreSummaryData = m_Model.Data.BlocTitreCourantList.Single();
            MainContent = new BlocTitreRevueViewModel(m_Model.Data.IdEnregistrement, blocTitreSummaryData.Id);
            SetSelectedIndexTo(m_ActivateBlocTitreRevueCommand);
        }

        /// <summary>
        /// Same pattern as ActivateBlocTitreRevue, for produit records, with the same single-block
        /// requirement.
        /// </summary>
        private void ActivateBlocTitreProduit()
        {
            if (!m_Model.Data.IsProduit)
            {
                return;
            }

            var blocTitreSummaryData = m_Model.Data.BlocTitreCourantList.Single();
            MainContent = new BlocTitreProduitViewModel(m_Model.Data.IdEnregistrement, blocTitreSummaryData.Id);
            SetSelectedIndexTo(m_ActivateBlocTitreProduitCommand);
        }

        /// <summary>
        /// Each activation builds a new indexation view for the record id. The other plain sections
        /// below follow the same build-then-select pattern.
        /// </summary>
        private void ActivateIndexation()
        {
            MainContent = new EnregistrementIndexationViewModel(this.m_Model.Data.IdEnregistrement, true);
            SetSelectedIndexTo(m_ActivateIndexationCommand);
        }

        private void ActivateEnregistrementCommercial()
        {
            MainContent = new EnregistrementCommercialViewModel(this.m_Model.Data.IdEnregistrement, this.m_Model.Data.ContenuCoffret, true);
            SetSelectedIndexTo(m_ActivateEnregistrementCommercialCommand);
        }

        private void ActivateEnregistrementPhysique()
        {
            // Runs before the view is built because the physical description reads IdIsu and
            // ModelesData from IsuData.
            m_Model.EnsureIsuDataClean();
            MainContent = new EnregistrementPhysiqueViewModel(
                this.m_Model.Data.IdEnregistrement,
                this.m_Model.IsuData.IdIsu,
                this.m_Model.Data.IsProduit,
                this.m_Model.Data.IsRevue,
                this.m_Model.IsuData.ModelesData,
                this.m_Model.Data.IdCategorie, 
                true, 
                m_EnregistrementPhysiqueViewModelContexte);
            
            SetSelectedIndexTo(m_ActivateEnregistrementPhysiqueCommand);
        }

        /// <summary>
        /// One Contexte lasts for the whole fiche and is handed to every new physical description
        /// view, so whatever it holds carries over between activations while the view itself is
        /// rebuilt.
        /// </summary>
        private readonly EnregistrementPhysiqueViewModel.Contexte m_EnregistrementPhysiqueViewModelContexte =
            new EnregistrementPhysiqueViewModel.Contexte();

        private void ActivateResumeNotes()
        {
            MainContent = new ResumeNotesViewModel(this.m_Model.Data.IdEnregistrement, true);
            SetSelectedIndexTo(m_ActivateResumeNotesCommand);
        }

        private void ActivateElementsDeCouverture()
        {
            MainContent = new ElementsDeCouvertureViewModel(this.m_Model.Data.IdEnregistrement);
            SetSelectedIndexTo(m_ActivateElementsDeCouvertureCommand);
        }

        private void ActivateEvenements()
        {
            MainContent = new EnregistrementFichePartEvenementsViewModel(this.m_Model.Data.IdEnregistrement);
            SetSelectedIndexTo(m_ActivateEvenementsCommand);
        }

        /// <summary>
        /// No part built by ConstructFicheParts uses this command. It is reached through the
        /// SynthesePostLinkEnregistrement change, with the record id and native title wrapped into
        /// a labelled reference.
        /// </summary>
        private void ActivateCommercialisationPar()
        {
            var enregistrement = new EntiteReferenceLibelle(
                EntiteReference.NewForEnregistrement(this.m_Model.Data.IdEnregistrement),
                this.m_Model.Data.TitrailleNative);
            MainContent = new C15nParViewModel(enregistrement);
            SetSelectedIndexTo(m_ActivateCommercialisationParCommand);
        }

        /// <summary>
        /// Shows the validation view and loads it. When the loaded model is neither already valid
        /// nor missing conditions, it marks the model valid and saves at once. A failed load, an
        /// already valid model or missing conditions leave the view simply shown.
        /// </summary>
        private void ActivateIsuValidation()
        {
            // Pour Trace
            string serviceType =
                "Enregistrement/Validation";

            // A missing setting becomes an empty string, so TraceIt never receives null for either
            // path.
            string path = ConfigurationManager.AppSettings["TraceLog"] ?? "";
            string pathLog = ConfigurationManager.AppSettings["TraceLogPath"] ?? "";

            var trace =
                new TraceIt(path, this, MethodInfo
                            .GetCurrentMethod().Name,
                            pathLog, serviceType);

            trace.BeginTrace();

            // Unlike most activations, the selection is set before the content is built.
            SetSelectedIndexTo(m_ActivateIsuValidationCommand);
            var mainContent = new EnregistrementFichePartIsuValidationViewModel(m_Model.IsuData.IdIsu);
            MainContent = mainContent;

            // Reload must run before Content is read. IsLoaded and a non-null Content both guard
            // the automatic validation.
            mainContent.Reload();
            if (!mainContent.IsLoaded || mainContent.Content == null)
            {
                return;
            }

            if (mainContent.Content.Model.Valide
                || mainContent.Content.Model.HasConditionsManquantes)
            {
                return;
            }

            // Setting Valide and executing SaveCommand with a null parameter saves the validation
            // with no further user action.
            mainContent.Content.Model.Valide = true;
            mainContent.SaveCommand.Execute(null);
            trace.EndTrace();
        }

        /// <summary>
        /// Cleans ISU data first, then hands the whole IsuData object to the management view.
        /// </summary>
        private void ActivateGestionCommand()
        {
            m_Model.EnsureIsuDataClean();
            MainContent = new EnregistrementFichePartGestionViewModel(m_Model.IsuData);
            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        private void ActivateSuppressionCommand()
        {
            // A static event holds a handler on this instance. Only one is kept, and it is removed
            // when the completion runs or the fiche closes.
            EnregistrementSuppressionViewModel.evt_BackgroundProcessCompleted -= evt_BackgroundProcessCompleted;
            EnregistrementSuppressionViewModel.evt_BackgroundProcessCompleted += evt_BackgroundProcessCompleted;
            // MainContent is emptied, so no section content shows until the completion event
            // arrives.
            MainContent = null;
            SetSelectedIndexTo(m_ActivateSuppressionCommand);
            // The Model property returns m_Model. The outcome comes back through the static event
            // subscribed just above.
            EnregistrementSuppressionViewModel.Execute(Model.Data.IdEnregistrement);
        }

        /// <summary>
        /// Detaches itself first, so it runs once per request. On true it clears the parts, drops
        /// the reference and closes the fiche. On false the fiche stays open with empty
        /// MainContent.
        /// </summary>
        void evt_BackgroundProcessCompleted(object sender, EventsArgs<bool> args)
        {
            EnregistrementSuppressionViewModel.evt_BackgroundProcessCompleted -= evt_BackgroundProcessCompleted;
            if (args.Value)
            {
                FicheParts.Clear();
                // Cleared before CloseCommand runs, so the closing fiche holds no entity
                // reference.
                EntiteReference = null;
                CloseCommand.Execute(null);
            }
        }

        #endregion

        #region Internal use

        /// <summary>
        /// Gives code in the same assembly access to the model behind this fiche.
        /// </summary>
        internal EnregistrementViewModel Model
        {
            get { return m_Model; }
        }

        #endregion

        #region FicheChanged event and methods

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (e, f) => { };

        /// <summary>
        /// Only ExtraInfo arguments are forwarded to FicheChanged. One with WillClose stops after
        /// forwarding. Every other change, including plain EventArgs, ends in Refresh, with null
        /// for non-ExtraInfo arguments.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs eventArgs)
        {
            var extraInfo = eventArgs as ExtraInfo;
            if (extraInfo != null)
            {
                FicheChanged(sender, extraInfo);
                if (extraInfo.WillClose)
                {
                    return;
                }
            }

            Refresh(extraInfo);
        }

        /// <summary>
        /// Becomes true on the first Refresh that carries an ExtraInfo and is never reset in this
        /// class.
        /// </summary>
        public Boolean HasFicheBeenEdited { get; private set; }

        /// <summary>
        /// Reloads the model while the progress bar is shown, then rebuilds the parts. The finally
        /// hides the bar even if Reload throws, and in that case no rebuild happens.
        /// </summary>
        public void Refresh(ExtraInfo extraInfo)
        {
            try
            {
                if (extraInfo != null)
                {
                    HasFicheBeenEdited = true;
                }

                ShowProgressBar = true;
                // Only SynthesePostActivateRevue and SynthesePostActivateProduit pass true to
                // Reload. Every other change, and a null extraInfo, passes false.
                var commercialisationChange = false;
                if ( extraInfo != null )
                {
                    var change = extraInfo.Change;
                    if ( change == ExtraInfo.ChangeType.SynthesePostActivateRevue || change == ExtraInfo.ChangeType.SynthesePostActivateProduit)
                    {
                        commercialisationChange = true;
                    }
                }
                m_Model.Reload(commercialisationChange);
            }
            finally
            {
                ShowProgressBar = false;
            }

            ConstructFicheParts(extraInfo);
        }

        /// <summary>
        /// Rebuilds FicheParts from scratch in a fixed order. Synthese comes first when there is a
        /// fiche, then Oeuvre-Produit, then either the title parts for redaction or
        /// Recherche/Controle when there is no fiche. Next come the sections that are enabled only
        /// with a fiche, Validation unless the record is valid, Gestion, and the optional
        /// Suppression. One part is then activated.
        /// </summary>
        public void ConstructFicheParts(ExtraInfo extraInfo)
        {
            var data = m_Model.Data;

            // Read before Clear so the previous part can be reopened if its command is still
            // listed. Bloc commands are new objects after a rebuild, so only the fixed section
            // commands can match.
            var prevActivateCommand = SelectedPart == null ? null : SelectedPart.ActivateCommand;
            FicheParts.Clear();

            if (data.HasFiche)
            {
                FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand)
                {
                    Apercu = @"_Synthèse"
                });
            }

            FicheParts.Add(new FichePartViewModel(m_ActivateOeuvreProduitCommand)
            {
                Apercu = @"Œuvre - Pr_oduit"
            });

            // New lists and a new dictionary on every rebuild. Commands from the previous build
            // still point at indices, but these containers are not shared with them.
            m_ActivateBlocTitreEnsembleList = new List<ICommand>();
            m_ActivateBlocTitreCourantList = new List<ICommand>();
            m_ActivateBlocTitreContenuList = new List<ICommand>();
            m_BlocIdToActivateCommandDictionary = new Dictionary<Int64, ICommand>();
            m_RechercheControleHeaderedApercuViewModel = null;

            // Redaction shows a single revue part, a single produit part, or the full set of title
            // blocks. Revue is checked before produit.
            if (data.IsRedaction)
            {
                if (data.IsRevue)
                {
                    FicheParts.Add(new FichePartViewModel(m_ActivateBlocTitreRevueCommand)
                    {
                        Apercu = @"Revue"
                    });
                }
                else if (data.IsProduit)
                {
                    FicheParts.Add(new FichePartViewModel(m_ActivateBlocTitreProduitCommand)
                    {
                        Apercu = @"Produit"
                    });
                }
                else
                {
                    var iBlocTitreEnsemble = 0;
                    foreach (var blocTitreData in data.BlocTitreEnsembleList)
                    {
                        var id = blocTitreData.Id;
                        // BindArgument fixes the current index, so each command opens its own
                        // block. For example, the third ensemble block gets index 2 and the header
                        // "Titre d'ensemble 3".
                        var blocActivateCommand = new DelegateCommand(((Action<Int32>)ActivateBlocTitreEnsemble).BindArgument(iBlocTitreEnsemble));
                        m_ActivateBlocTitreEnsembleList.Add(blocActivateCommand);
                        m_BlocIdToActivateCommandDictionary.Add(id, blocActivateCommand);
                        FicheParts.Add(new FichePartViewModel(blocActivateCommand)
                        {
                            Apercu = new HeaderedApercuViewModel()
                            {
                                Header = new ApercuHeaderWithIdNiveauCompletudeTitreViewModel("Titre d'ensemble " + (iBlocTitreEnsemble + 1), blocTitreData.IdNiveauCompletudeTitre),
                                Content = new BlockTitreApercuViewModel(blocTitreData, true, false),
                                IsExpanded = true
                            }
                        });
                        iBlocTitreEnsemble++;
                    }

                    // Computed before the courant loop because each courant preview is told
                    // whether contenu blocks exist.
                    bool tcSectionExists = data.BlocTitreContenuList.Count != 0;

                    var iBlocTitreCourant = 0;
                    foreach (var blocTitreData in data.BlocTitreCourantList)
                    {                        
                        // The first courant block is labelled plainly, and later ones are numbered
                        // from 2. For example, index 1 gives "Titre courant 2".
                        var titreCourantHeaderLabel = "Titre courant";
                        if (iBlocTitreCourant > 0)
                        {
                            titreCourantHeaderLabel = "Titre courant " + (iBlocTitreCourant + 1);
                        }
                        else
                        {
                            titreCourantHeaderLabel = "Titre courant"; 
                        }

                        var id = blocTitreData.Id;
                        var blocActivateCommand = new DelegateCommand(((Action<Int32>)ActivateBlocTitreCourant).BindArgument(iBlocTitreCourant));
                        m_ActivateBlocTitreCourantList.Add(blocActivateCommand);
                        m_BlocIdToActivateCommandDictionary.Add(id, blocActivateCommand);
                        FicheParts.Add(new FichePartViewModel(blocActivateCommand)
                        {
                            Apercu = new HeaderedApercuViewModel()
                            {
                                Header = new ApercuHeaderWithIdNiveauCompletudeTitreViewModel(titreCourantHeaderLabel, blocTitreData.IdNiveauCompletudeTitre),
                                Content = new BlockTitreApercuViewModel(blocTitreData, false, tcSectionExists),
                                IsExpanded = true
                            }
                        });
                        iBlocTitreCourant++;
                    }

                    if (tcSectionExists)
                    {
                        var iBlocTitrecontenu = 0;
                        // Starts true and turns false at the first contenu block whose
                        // completeness level is not IdComplet. This loop runs only when the list
                        // has at least one block.
                        bool allBtTypeReferenceExist = true;
                        foreach (var blocTitreData in data.BlocTitreContenuList)
                        {
                            if (blocTitreData.IdNiveauCompletudeTitre != Constants.Enregistrement.NiveauCompletudeTitre.IdComplet)
                                allBtTypeReferenceExist = false;
                            var id = blocTitreData.Id;
                            var blocActivateCommand = new DelegateCommand(((Action<Int32>)ActivateBlocTitreContenu).BindArgument(iBlocTitrecontenu));
                            m_ActivateBlocTitreContenuList.Add(blocActivateCommand);
                            m_BlocIdToActivateCommandDictionary.Add(id, blocActivateCommand);
                            FicheParts.Add(new FichePartViewModel(blocActivateCommand)
                            {
                                Apercu = new HeaderedApercuViewModel()
                                {
                                    Header = new ApercuHeaderWithIdNiveauCompletudeTitreViewModel("Titre contenu " + (iBlocTitrecontenu + 1), blocTitreData.IdNiveauCompletudeTitre),
                                    Content = new BlockTitreApercuViewModel(blocTitreData, false, false),
                                    IsExpanded = true
                                }
                            });
                            iBlocTitrecontenu++;
                        }

                        // Header level for the groups part: 0 if any contenu block is incomplete,
                        // IdComplet if all are complete and the groups are valid, and 4 otherwise.
                        Byte groupeDeTitresNCT =
                            (!allBtTypeReferenceExist) ? (Byte)0 :
                            data.GroupesDeTitresValides ? Constants.Enregistrement.NiveauCompletudeTitre.IdComplet :
                            (Byte)4;

                        // The groups part stays disabled, with the tooltip, until every contenu
                        // block has reached IdComplet.
                        FicheParts.Add(new FichePartViewModel(m_ActivateGroupesDeTitresCommand)
                        {
                            Apercu = new HeaderedApercuViewModel() { Header = new ApercuHeaderWithIdNiveauCompletudeTitreViewModel("Groupes de titres contenus", groupeDeTitresNCT) },
                            IsEnabledDefault = allBtTypeReferenceExist,
                            ToolTip = allBtTypeReferenceExist ? null : "Les groupes de titres contenus seront accessibles dès que les contributions dans les titres contenus seront validées"
                        });
                    }
                }
            }
            else if (!data.HasFiche)
            {
                // Non-redaction records without a fiche get this part, and records with a fiche
                // get neither it nor title parts. The header is kept so the ventilator can be
                // attached when the part is activated.
                m_RechercheControleHeaderedApercuViewModel = new HeaderedApercuViewModel() {
                    Header = new ApercuHeaderWithIdNiveauCompletudeTitreViewModel("Recherche/Controle", 0) };
                FicheParts.Add(new FichePartViewModel(m_ActivateRechercheControleCommand)
                {
                    Apercu = m_RechercheControleHeaderedApercuViewModel
                });
            }

            // From here, these sections are added for every record but enabled only when it has a
            // fiche.
            FicheParts.Add(new FichePartViewModel(m_ActivateIndexationCommand)
            {
                Apercu = @"_Indexation",
                IsEnabledDefault = data.HasFiche
            });

            FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementCommercialCommand)
            {
                Apercu = @"Informations _commerciales",
                IsEnabledDefault = data.HasFiche
            });

            FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementPhysiqueCommand)
            {
                Apercu = @"_Description physique",
                IsEnabledDefault = data.HasFiche
            });

            FicheParts.Add(new FichePartViewModel(m_ActivateResumeNotesCommand)
            {
                Apercu = @"_Résumé - Notes",
                IsEnabledDefault = data.HasFiche
            });

            FicheParts.Add(new FichePartViewModel(m_ActivateElementsDeCouvertureCommand)
            {
                Apercu = @"Elé_ments de couverture",
                IsEnabledDefault = data.HasFiche
            });

            FicheParts.Add(new FichePartViewModel(m_ActivateEvenementsCommand)
            {
                Apercu = @"Evé_nements",
                IsEnabledDefault = data.HasFiche
            });

            // The Validation part is left out once the record's Etat is Valide.
            if (data.Etat != Ref.Etat.Valide)
            {
                FicheParts.Add(new FichePartViewModel(m_ActivateIsuValidationCommand)
                {
                    Apercu = @"_Validation",
                    IsEnabledDefault = data.HasFiche
                });
            }

            FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand)
            {
                Apercu = @"_Gestion",
                IsEnabledDefault = data.HasFiche
            });

            // Added only when the constructor allowed suppression. Unlike the sections above, it
            // sets no IsEnabledDefault.
            if (m_ActivateSuppressionCommand != null)
            {
                FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand)
                {
                    Apercu = "S_uppression",
                });
            }

            // An explicit change picks the part first. A change type not listed, or a lookup that
            // finds nothing, leaves activateCommand null and falls through to the default choice.
            ICommand activateCommand = null;
            if (extraInfo != null)
            {
                switch (extraInfo.Change)
                {
                    case ExtraInfo.ChangeType.SynthesePostChangeOeuvreProduit:
                        if (extraInfo.SelectIdBlocTitre.HasValue)
                        {
                            // TryGetValue leaves activateCommand null when the id is not among the
                            // rebuilt blocks.
                            m_BlocIdToActivateCommandDictionary.TryGetValue(extraInfo.SelectIdBlocTitre.Value, out activateCommand);
                        }
                        else if (extraInfo.SelectLastTitreEnsemble)
                        {
                            // LastOrDefault gives null on an empty list, which again falls through
                            // to the default.
                            activateCommand = m_ActivateBlocTitreEnsembleList.LastOrDefault();
                        }
                        else if (extraInfo.SelectLastTitreContenu)
                        {
                            activateCommand = m_ActivateBlocTitreContenuList.LastOrDefault();
                        }
                        break;

                    case ExtraInfo.ChangeType.SynthesePostDeleteIndexation:
                    case ExtraInfo.ChangeType.SynthesePostAddIndexation:
                        activateCommand = m_ActivateIndexationCommand;
                        break;

                    case ExtraInfo.ChangeType.SynthesePostAddOeuvreProduitValidation:
                    case ExtraInfo.ChangeType.SynthesePostAddOeuvreProduitParent:
                    case ExtraInfo.ChangeType.SynthesePostActivateOeuvreOrProduit:
                        activateCommand = m_ActivateOeuvreProduitCommand;
                        break;

                    case ExtraInfo.ChangeType.SynthesePostLinkEnregistrement:
                        activateCommand = m_ActivateCommercialisationParCommand;
                        break;
                }
            }
            // The default depends on the record. Redaction goes to revue, produit, the first
            // courant block, or Recherche/Controle. A record with a fiche reopens the previous
            // part if it is still listed, or Synthese otherwise. Any other record goes to
            // Recherche/Controle.
            if (activateCommand == null)
            {
                if (data.IsRedaction)
                {
                    if (data.IsRevue)
                    {
                        activateCommand = m_ActivateBlocTitreRevueCommand;
                    }
                    else if (data.IsProduit)
                    {
                        activateCommand = m_ActivateBlocTitreProduitCommand;
                    }
                    else if (m_ActivateBlocTitreCourantList.Count > 0)
                    {
                        activateCommand = m_ActivateBlocTitreCourantList.First();
                    }
                    else
                    {
                        activateCommand = m_ActivateRechercheControleCommand;
                    }
                }
                else if (data.HasFiche)
                {
                    // Executed here directly, leaving activateCommand null, so the final block
                    // does not run a second activation.
                    if ((prevActivateCommand != null) && FicheParts.Any(fpvm => fpvm.ActivateCommand == prevActivateCommand))
                    {
                        prevActivateCommand.Execute(null);
                    }
                    else
                    {
                        ActivateSyntheseNoReload();
                    }
                }
                else
                {
                    activateCommand = m_ActivateRechercheControleCommand;
                }
            }
            if (activateCommand != null)
            {
                activateCommand.Execute(null);
            }
        }
        #endregion

        #region Status & related methods

        private void UpdateTitleAndTooltip()
        {
            // The tooltip line below shows "Fiche supprimée" when the model has no data.
            Title = string.Format("N°Calipse {0}", m_Model.NoCalipse);
            ToolTip = m_Model.Data == null ? "Fiche supprimée" : m_Model.Data.TitrailleNative;
        }

        /// <summary>
        /// Copies IsDeleted from the model onto the fiche and refreshes the title and tooltip when
        /// Data changes. Other property names are ignored.
        /// </summary>
        private void Synthese_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDeleted")
            {
                IsDeleted = m_Model.IsDeleted;
            }
            else if (e.PropertyName == "Data")
            {
                UpdateTitleAndTooltip();
            }
        }

        #endregion

        #region CanClose / OnClose methods

        /// <summary>
        /// Checks run in order. Without confirmation, or for a deleted record, the base decides.
        /// Records that are neither in redaction nor have a fiche close at once. Redaction blocks
        /// closing. Valid records defer to the base. Otherwise two prompts choose between closing,
        /// opening Validation or opening Synthese.
        /// </summary>
        public override bool CanClose(bool askConfirm)
        {
            if (!askConfirm || m_Model.IsDeleted)
            {
                return base.CanClose(askConfirm);
            }

            // Si l'enregistrement n'a pas de fiche (RC) ou est de type pré-extrait on ferme sans prompt
            if (!m_Model.Data.IsRedaction && !m_Model.Data.HasFiche)
                return true;

            // Returns false after opening Oeuvre-Produit, so the fiche stays open on the part
            // where the titles are validated or cancelled.
            if (m_Model.Data.IsRedaction)
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Fermeture impossibe. Merci de Valider ou Annuler les titres de l'oeuvre-produit", "Les titres sont en cours de rédaction");
                ActivateOeuvreProduit();
                return false;
            }

            if (m_Model.Data.Etat == Ref.Etat.Valide)
                return base.CanClose(askConfirm);

            // The default branch covers ActivateBlocSynthese and reopens Synthese through the
            // ISU-checking activation.
            switch (ShowDoublePopup())
            {
                case DoublePopupResult.CanClose:
                    return true;
                case DoublePopupResult.ActivateBlocValidation:
                    ActivateIsuValidation();
                    return false;
                default:
                    ActivateSynthese();
                    return false;
            }
        }

        /// <summary>
        /// Possible outcomes of ShowDoublePopup, read by CanClose.
        /// </summary>
        internal enum DoublePopupResult
        {
            CanClose, ActivateBlocValidation, ActivateBlocSynthese
        }

        /// <summary>
        /// Has no state of its own. Declining the first prompt leads to Validation, declining the
        /// second leads to Synthese, and closing needs OK on both.
        /// </summary>
        internal static DoublePopupResult ShowDoublePopup()
        {
            if (UIVisualizerService.Show(MessageBoxKind.Question,
                MessageBoxReply.OKCancel, "Vous quittez l’enregistrement sans le valider : confirmez-vous votre choix ?", "L'enregistrement n'est pas encore validé") != MessageBoxReply.OK)
            {
                return DoublePopupResult.ActivateBlocValidation;
            }

            if (UIVisualizerService.Show(MessageBoxKind.Question,
                MessageBoxReply.OKCancel, "Des données ont été changées. Si vos modifications doivent être conservées, cliquez sur « OK », sinon cliquez sur « Annuler » et réinitialisez les données avant validation", "L'enregistrement à changé") != MessageBoxReply.OK)
            {
                return DoublePopupResult.ActivateBlocSynthese;
            }

            return DoublePopupResult.CanClose;
        }

        /// <summary>
        /// Detaches from the model and from the static deletion event so neither keeps a reference
        /// to this closed fiche. The return value comes from base.OnClose.
        /// </summary>
        protected override bool OnClose()
        {
            m_Model.PropertyChanged -= Synthese_PropertyChanged;
            EnregistrementSuppressionViewModel.evt_BackgroundProcessCompleted -= evt_BackgroundProcessCompleted;
            return base.OnClose();
        }
        #endregion

        #region SetParameter

        /// <summary>
        /// Only Int16 parameters are handled. Each listed code maps to one section. Codes for
        /// Indexation, commercial, physical and Résumé sections do nothing without a fiche, while
        /// Oeuvre-Produit codes apply regardless and skip the refresh. Codes not listed do nothing.
        /// </summary>
        public override void SetParameter(object parameter)
        {
            if (parameter is Int16)
            {
                var selectIdPart = (Int16)parameter;
                Action activate = null;
                switch (selectIdPart)
                {
                    case 1028:
                    case 1029:
                    case 1032:
                    case 1034:
                    case 1176:
                        if (m_Model.Data.HasFiche)
                        {
                            activate = ActivateIndexation;
                        }
                        break;
                    case 1015:
                    case 1025:
                    case 1026:
                    case 1037:
                        if (m_Model.Data.HasFiche)
                        {
                            activate = ActivateEnregistrementCommercial;
                        }
                        break;
                    case 1027:
                        if (m_Model.Data.HasFiche)
                        {
                            activate = ActivateEnregistrementPhysique;
                        }
                        break;
                    case 1033:
                        if (m_Model.Data.HasFiche)
                        {
                            activate = ActivateResumeNotes;
                        }
                        break;
                    case 1040:
                    case 1042:
                    case 1043:
                    case 1177:
                    case 1178:
                    case 1179:
                    case 1181:
                    case 1182:
                    case 1183:
                    case 1184:
                        activate = ActivateOeuvreProduitNoRefresh;
                        break;
                }
                if (activate != null)
                {
                    // Posted to the dispatcher, so it runs after work already queued at the same
                    // priority, such as the constructor's part construction.
                    Application.Current.Dispatcher.BeginInvoke(activate);
                }
            }            
        }

        #endregion

        #region Subclasses

        /// <summary>
        /// Preview content for one title block, holding the summary data and two flags supplied by
        /// the caller.
        /// </summary>
        public class BlockTitreApercuContentViewModel : ViewModelBase
        {
            private readonly BlocTitreSummaryData m_BlocTitreSummaryData;
            private readonly Boolean m_IsOpp;
            private readonly Boolean m_IsOct;

            public BlockTitreApercuContentViewModel(BlocTitreSummaryData blocTitreSummaryData, Boolean isOpp, Boolean isOct)
            {
                m_BlocTitreSummaryData = blocTitreSummaryData;
                m_IsOpp = isOpp;
                m_IsOct = isOct;
            }

            public Boolean IsOpp
            {
                get { return m_IsOpp; }
            }

            public Boolean IsOct
            {
                get { return m_IsOct; }
            }

            public String Titre
            {
                // Shows "(Néant)" when the block has no local title.
                get { return m_BlocTitreSummaryData.TitreLocal ?? "(Néant)"; }
            }

            public IList<String> MentionsLocales {
                get { return m_BlocTitreSummaryData.MentionsLocales; }
            }
        }
        #endregion
    }
}
