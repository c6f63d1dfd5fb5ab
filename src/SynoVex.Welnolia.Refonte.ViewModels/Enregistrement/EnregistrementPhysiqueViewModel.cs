/*
 * Edits the physical-description block of one recording, identified by a recording id and an Isu
 * id. ReloadImplementation fetches the block from the enregistrement domain service and spreads it
 * into three flags, a contents-list model and view model, the editable description link and the
 * RDUE list. SaveImplementation writes those values back into the same block object and sends it
 * to the service. An optional caller-supplied Contexte holds the automatic-edit flag: the first
 * load seeds it from the server, Activate reads it, and each save turns it off. Change
 * notifications from the two child view models are raised again as changes of this view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementPhysiqueViewModel : FichePartEditViewModelBase
    {
        #region Fields

        /// <summary>
        /// Only assigned in the constructor. It is used for the service fetch on every reload and
        /// for the open-dialogue view model.
        /// </summary>
        private int m_IdEnregistrement;
        private int m_IdIsu;
        /// <summary>
        /// Created once and refilled by Load on each reload rather than replaced, so the
        /// PropertyChanged subscription made in the constructor stays attached.
        /// </summary>
        private readonly DescriptionPhysiqueEditableLinkViewModel m_DescrPhysiqueEditableLinkVM;
        /// <summary>
        /// Compared at save time against the Revue category to decide whether a confirmation is
        /// needed.
        /// </summary>
        private readonly bool m_IsRevue;
        /// <summary>
        /// May be null. Every use checks for null first, and with no Contexte, Activate never edits
        /// an existing description automatically.
        /// </summary>
        private Contexte m_Contexte;

        /// <summary>
        /// The three flags are copied from the block on reload and copied back into it on save.
        /// </summary>
        private bool m_LivreEnMain;
        private bool m_POD;
        private bool m_CNL;
        private bool m_IsLivreEnMainFocused;
        private ElementContenuListViewModel m_ElementContenuListVM;
        private ElementContenuListModel m_ElementContenuListModel;

        /// <summary>
        /// Held from reload to save. Save mutates this same instance and sends it back, so fields
        /// not edited here go back to the server as they were loaded.
        /// </summary>
        private BlocDescriptionPhysique m_BlocDescriptionPhysique;


        #endregion

        #region Constructor

        /// <summary>
        /// showDialogOnException is only passed to the first Reload.
        /// </summary>
        public EnregistrementPhysiqueViewModel(int idEnregistrement, int idIsu, bool isProduit, bool isRevue, ModelesData modelesData, short idCategorieFiche, bool showDialogOnException = true, Contexte contexte = null)
        {
            m_IdEnregistrement = idEnregistrement;
            m_IdIsu = idIsu;
            m_IsRevue = isRevue;
            m_DescrPhysiqueEditableLinkVM = new DescriptionPhysiqueEditableLinkViewModel(modelesData, isProduit, isRevue, idCategorieFiche);
            m_DescrPhysiqueEditableLinkVM.PropertyChanged += DescriptionPhysiqueEditableLinkVM_PropertyChanged;
            OpenFichesDialogueVM = new OpenFichesDialogueViewModel(m_IdEnregistrement, Constants.Systeme.TypeControleAction.FdCSupport);
            m_Contexte = contexte;
            // Reload must come last, because ReloadImplementation uses the link view model,
            // OpenFichesDialogueVM and m_Contexte set above.
            Reload(showDialogOnException);
        }


        #endregion

        #region Public Properties

        public DescriptionPhysiqueEditableLinkViewModel DescrPhysiqueEditableLinkVM => m_DescrPhysiqueEditableLinkVM;

        public OpenFichesDialogueViewModel OpenFichesDialogueVM { get; private set; }

        public DescriptionPhysiqueViewModel DescriptionPhysiqueVM => m_DescrPhysiqueEditableLinkVM.DescriptionPhysiqueVM;

        /// <summary>
        /// Opens an editor when the view is activated. With no description, it adds one; with an
        /// existing one, it edits it only when the context asks for automatic editing. In both
        /// cases it moves focus to the LivreEnMain field.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            // When the block is coffret content, no description is added or edited on activation.
            if (m_BlocDescriptionPhysique.ContenuCoffret) return;

            if (DescrPhysiqueEditableLinkVM.DescriptionPhysiqueVM == null)
            {
                DescrPhysiqueEditableLinkVM.AddDescriptionPhysique();
                IsLivreEnMainFocused = true;
            }
            else if (m_Contexte != null)
            {
                // The flag is seeded from the server on the first load and cleared by each save,
                // so automatic editing happens only until the first save.
                if (m_Contexte.EditionAutomatique)
                {
                    DescrPhysiqueEditableLinkVM.EditDescriptionPhysique();
                    IsLivreEnMainFocused = true;
                }
            }
        }

        /// <summary>
        /// Forwards any change inside the link view model as a change of this view model, so
        /// bindings read it again.
        /// </summary>
        private void DescriptionPhysiqueEditableLinkVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertiesChanged("DescriptionPhysiqueEditableLinkVM");
        }

        public bool LivreEnMain
        {
            get { return m_LivreEnMain; }
            set
            {
                if (value == m_LivreEnMain) return;
                m_LivreEnMain = value;
                OnPropertyChanged(nameof(LivreEnMain));
            }
        }

        public bool POD
        {
            get { return m_POD; }
            set
            {
                if (value == m_POD) return;
                m_POD = value;
                OnPropertyChanged(nameof(POD));
            }
        }

        public bool CNL
        {
            get { return m_CNL; }
            set
            {
                if (value == m_CNL) return;
                m_CNL = value;
                OnPropertyChanged(nameof(CNL));
            }
        }


        /// <summary>
        /// Set to true by Activate to move focus. Setting true again while it is already true
        /// raises no notification.
        /// </summary>
        public bool IsLivreEnMainFocused
        {
            get { return m_IsLivreEnMainFocused; }
            set
            {
                if (value == m_IsLivreEnMainFocused) return;
                m_IsLivreEnMainFocused = value;
                OnPropertyChanged(nameof(IsLivreEnMainFocused));
            }
        }

        /// <summary>
        /// Replaced with a new instance on each reload; the setter notifies only when the reference
        /// differs.
        /// </summary>
        public ElementContenuListViewModel ElementContenuListVM
        {
            get { return m_ElementContenuListVM; }
            set
            {
                if (value == m_ElementContenuListVM) return;
                m_ElementContenuListVM = value;
                OnPropertyChanged(nameof(ElementContenuListVM));
            }
        }


        /// <summary>
        /// The same collection instance is kept for the life of the view model. Reload clears and
        /// refills it, so bindings keep the same reference.
        /// </summary>
        public ObservableCollection<EnregistrementRDUE> EnregistrementRDUEList { get; private set; } = new ObservableCollection<EnregistrementRDUE>();

        #endregion

        #region Protected methods

        protected override bool ReloadImplementation()
        {
            // The service holder is disposed right after the single fetch call.
            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
                m_BlocDescriptionPhysique = serviceHolder.Proxy.GetBlocDescriptionPhysique(m_IdEnregistrement, m_IdIsu);

            // Built from the block's own id and contents list. SaveImplementation later calls
            // GetData on this same model.
            m_ElementContenuListModel = new ElementContenuListModel(m_BlocDescriptionPhysique.IdEnregistrement, m_BlocDescriptionPhysique.ElementsContenus);

            ElementContenuListVM = new ElementContenuListViewModel(m_ElementContenuListModel);
            // The handler is attached to each new contents view model created here.
            ElementContenuListVM.PropertyChanged += ElementContenuListVM_PropertyChanged;

            LivreEnMain = m_BlocDescriptionPhysique.LivreEnMain;
            POD = m_BlocDescriptionPhysique.POD;
            CNL = m_BlocDescriptionPhysique.CNL;

            // The link view model receives the contents view model together with the description
            // data.
            DescrPhysiqueEditableLinkVM.Load(m_BlocDescriptionPhysique.DescriptionPhysiqueData, ElementContenuListVM);

            EnregistrementRDUEList.Clear();
            foreach (EnregistrementRDUE enregistrementRDUE in m_BlocDescriptionPhysique.EnregistrementsRDUE)
            {
                EnregistrementRDUEList.Add(enregistrementRDUE);
            }

            OpenFichesDialogueVM.Reload(m_BlocDescriptionPhysique.FichesDialogueOuvertes);

            // Only the first load copies the server flag and marks the context as loaded. Later
            // reloads leave it alone, so a save that cleared it does not get automatic editing
            // turned back on.
            if (m_Contexte != null && !m_Contexte.Loaded)
            {
                m_Contexte.Loaded = true;
                m_Contexte.EditionAutomatique = m_BlocDescriptionPhysique.EditionAutomatique;
            }

            return true;
        }

        /// <summary>
        /// Drops the contents model and view model. After this, SaveImplementation returns at once
        /// and HasContent reports false.
        /// </summary>
        protected override void ClearImplementation()
        {
            m_ElementContenuListModel = null;
            m_ElementContenuListVM = null;
        }

        private void ElementContenuListVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertiesChanged(nameof(ElementContenuListVM));
        }

        /// <summary>
        /// Returns null on every path. Steps: return at once if nothing is loaded; clear automatic
        /// editing; copy the flags and description into the block; ask for confirmation on a Revue
        /// category mismatch; send the update; report a loop error or a VAT notice.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            if (m_ElementContenuListModel == null)
                return null;

            // Cleared before anything else, so automatic editing stays off even when the user then
            // cancels the confirmation or the update fails.
            if (m_Contexte != null)
                m_Contexte.EditionAutomatique = false;

            // Runs outside the try block, so an EnregistrementContenuLoopException from this call
            // would not reach the handler below.
            m_ElementContenuListModel.GetData();
            // Stays false unless the update ran and the service returned true.
            bool displayAlertTVACognitif = false;
            try{
                m_BlocDescriptionPhysique.LivreEnMain = m_LivreEnMain;
                m_BlocDescriptionPhysique.POD = m_POD;
                m_BlocDescriptionPhysique.CNL = m_CNL;
                // Data may be null. In that case the category check below is skipped and null is
                // sent as the description.
                m_BlocDescriptionPhysique.DescriptionPhysiqueData = DescrPhysiqueEditableLinkVM.Data;

                // An empty message means no confirmation is needed.
                string alertMessageBox = String.Empty;

                if (DescrPhysiqueEditableLinkVM.Data != null)
                {
                    // The Revue category is what this code treats as a periodical category; a mismatch in
                    // either direction needs confirmation before saving.
                    if (m_IsRevue && DescrPhysiqueEditableLinkVM.Data.IdCategorie != Constants.DescriptionPhysique.Categorie.IdRevue)
                    {
                        alertMessageBox = "La famille et la catégorie ne correspondent pas à une revue. Confirmez-vous la sauvegarde ?";
                    }

                    // The two conditions test opposite values of m_IsRevue, so at most one message
                    // is set. For example, with m_IsRevue false and the category equal to IdRevue,
                    // only this second message applies.
                    if (!m_IsRevue && DescrPhysiqueEditableLinkVM.Data.IdCategorie == Constants.DescriptionPhysique.Categorie.IdRevue)
                    {
                        alertMessageBox = "L'enregistrement n'est pas une revue et la famille et la catégorie correspondent à une revue. Confirmez-vous la sauvegarde ?";
                    }
                }

                // OK clears the message, which lets the save below go ahead; Cancel keeps it, so
                // nothing is saved. The update runs only when the message is empty.
                if (!string.IsNullOrEmpty(alertMessageBox) &&
                    UIVisualizerService.Show(MessageBoxKind.Warning,
                        MessageBoxReply.OKCancel, alertMessageBox, "Revue") ==
                    MessageBoxReply.OK)
                {
                    alertMessageBox = string.Empty;
                }


                if (string.IsNullOrEmpty(alertMessageBox))
                {
                    var saveDescriptionPhysiqueContextService = "Enregistrement/DescriptionPhysique/Enregistrer";
                    // A missing TraceLog or TraceLogPath setting becomes an empty string. The
                    // trace brackets only the service call.
                    TraceIt trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", saveDescriptionPhysiqueContextService);
                    trace.BeginTrace();

                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
                        displayAlertTVACognitif = serviceHolder.Proxy.UpdateBlocDescriptionPhysique(m_BlocDescriptionPhysique);
                    
                    trace.EndTrace();
                }
            }
            catch (EnregistrementContenuLoopException)
            {
                UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK,"La présence d'une boucle d'enregistrements contenus a été détectée - veuillez sélectionner un enregistrement différent", "La présence d'une boucle d'enregistrements contenus a été détectée");
            }

         

            // Shown after a successful update whose result was true.
            if (displayAlertTVACognitif)
            {
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Vous choisissez une catégorie dont le taux de TVA par défaut est différent de celui que vous avez renseigné dans les informations commerciales. Merci de modifier le taux de TVA après la validation de ce bloc", "TVA par défaut");
            }
            return null;
        }

        #endregion

        #region Errors bubble up from childs

        /// <summary>
        /// False before a load or after a clear. Otherwise true when the description has content or
        /// the contents list holds at least one element.
        /// </summary>
        public bool HasContent
        {
            get
            {
                if (m_ElementContenuListModel == null || m_ElementContenuListVM == null)
                    return false;

                return DescrPhysiqueEditableLinkVM.HasContent || m_ElementContenuListModel.ElementContenuModelList.Count > 0;
            }
        }

        /// <summary>
        /// Only the ElementContenuListVM column is queried for errors.
        /// </summary>
        public override string Error
        {
            get { return this.ConcatenatedColumnErrors(nameof(ElementContenuListVM)); }
        }

        /// <summary>
        /// ElementContenuListVM is the only column name handled. A null view model yields an empty
        /// string, and any other name throws NotSupportedException.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (columnName == nameof(ElementContenuListVM))
                    return ElementContenuListVM == null ? "" : ElementContenuListVM.Error;

                throw new NotSupportedException();
            }
        }

        #endregion


        #region Contexte

        /// <summary>
        /// A mutable holder owned by the caller. This view model writes both fields: Loaded on the
        /// first load, EditionAutomatique on that load and on each save.
        /// </summary>
        public class Contexte
        {
            public bool EditionAutomatique;

            public bool Loaded;
        }

        #endregion
    }
}
