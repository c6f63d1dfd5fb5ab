/*
 * Backs a dialog that adds author contributions to a list, or edits one of them, without touching
 * the caller's list until the dialog is confirmed. The constructor copies the caller's items into
 * a local list and makes its edited item, or a fresh blank one, the current Model. The user then
 * fills one of three tabs: authors already used elsewhere, a search picker, or a free proposal
 * form. AddAuteur turns that choice into new models appended to the local list. BeginEdit
 * snapshots Model and creates the three form view models that PartielEndEdit, CancelEdit and
 * Reinit rely on, so it must run before them. EndEdit pushes the local contents back into the
 * caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using static SynoVex.Welnolia.Refonte.ViewModels.Auteur.FormesListViewModel;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using static SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ContributionAuteurEditDialogViewModel : ViewModelBase, IEditableObject
    {

        #region Service methods

        /// <summary>
        /// Opens the dialog for a new contribution by passing a null model. The current Model is
        /// then taken from an item of the list already flagged as being edited, or else is a blank
        /// proposal.
        /// </summary>
        public static void RunCreateDialog(ContributionAuteurListViewModel contributionAuteurListViewModel, IEnumerable<ContributionAuteurModel2> allContributionAuteurModels, IList<LiaisonTitreFormeModel2> liaisonTitreFormeModelList = null)
        {
            if (allContributionAuteurModels == null)
            {
                throw new ArgumentNullException("allContributionAuteurModels");
            }

            new ContributionAuteurEditDialogViewModel(contributionAuteurListViewModel, null, allContributionAuteurModels, liaisonTitreFormeModelList)
                .ExecuteDialog("ContributionAuteurEditDialog", "PlainDialogWindow", "Ajouter une contribution", width: 1300);
        }

        /// <summary>
        /// Opens the dialog for an existing contribution. The passed model only drives the first
        /// tab shown and prefills the search query. The model that is edited comes from the item of
        /// the list flagged IsEditionMode.
        /// </summary>
        public static void RunEditDialog(ContributionAuteurListViewModel contributionAuteurListViewModel, ContributionAuteurModel2 contributionAuteurModel2, IEnumerable<ContributionAuteurModel2> allContributionAuteurModels, IList<LiaisonTitreFormeModel2> liaisonTitreFormeModelList = null)
        {
            if (contributionAuteurModel2 == null)
            {
                throw new ArgumentNullException("contributionAuteurModel2");
            }

            if (allContributionAuteurModels == null)
            {
                throw new ArgumentNullException("allContributionAuteurModels");
            }

            new ContributionAuteurEditDialogViewModel(contributionAuteurListViewModel, contributionAuteurModel2, allContributionAuteurModels, liaisonTitreFormeModelList)
                .ExecuteDialog("ContributionAuteurEditDialog", "PlainDialogWindow", "Editer une contribution", width: 1300);
        }

        #endregion


        #region Private members

        /// <summary>
        /// Contribution currently shown in the right-hand form. It is replaced after each proposal
        /// is added and whenever a list item enters or leaves edit mode.
        /// </summary>
        ContributionAuteurModel2 m_Model;
        /// <summary>
        /// Checklist bound to Model's translation languages; it is rebuilt each time Model changes.
        /// </summary>
        CheckedIdListViewModelShort m_IdLangueTraductionListVM;

        /// <summary>
        /// Tag of the active tab, compared against the three constants below. It decides what
        /// AddAuteur, CanAddAuteur, Reinit and CanCloseDialog do.
        /// </summary>
        string m_SelectedTabTag;
        private const string ExistingTabTag = "Existing";
        private const string SearchTabTag = "Search";
        private const string PropositionTabTag = "Proposition";

        /// <summary>
        /// Zero means no category has been chosen yet. FormeViewModelsInit writes it directly so
        /// that the next assignment through IdCategorieAuteur is treated as a change.
        /// </summary>
        byte m_IdCategorieAuteur = 0;
        FormeViewModel m_ActiveFormeViewModel;

        bool m_CheckAll;
        string m_ErrorTip;

        /// <summary>
        /// Working copy edited inside the dialog; it holds copies of the caller's items plus
        /// everything added here.
        /// </summary>
        ContributionAuteurListViewModel m_LocalContributionAuteurListViewModel;
        /// <summary>
        /// Caller's list. It is written only by EndEdit (ReplaceBy) and by CancelEdit, which clears
        /// its edit mode.
        /// </summary>
        ContributionAuteurListViewModel m_MainContributionAuteurListViewModel;

        /// <summary>
        /// Snapshot of Model taken by BeginEdit and written back by CancelEdit.
        /// </summary>
        int? m_IdAuteurBackup;
        bool m_IsAuteurInconnuBackup;
        int? m_IdPersonneBackup;
        int? m_IdCollectiviteBackup;
        int? m_IdCongresBackup;
        /// <summary>
        /// Kept as a separate list so that later changes to Model's languages do not alter the
        /// snapshot.
        /// </summary>
        List<short> m_IdLangueTraductionListBackup;
        string m_FormeNormeeAuteurBackup;
        string m_FormeNominaleAuteurBackup;

        /// <summary>
        /// Form view models for the three author categories. They are reused across categories
        /// within one edit, and the one matching IdCategorieAuteur is exposed as
        /// ActiveFormeViewModel.
        /// </summary>
        FormePersonnePhysiqueViewModel m_FormePersonnePhysiqueViewModel;
        FormeCollectiviteViewModel m_FormeCollectiviteViewModel;
        FormeCongresViewModel m_FormeCongresViewModel;

        #endregion


        #region Constructeurs

        /// <summary>
        /// Builds the local copy first, so the matching by index below lines up item for item with
        /// the caller's list.
        /// </summary>
        private ContributionAuteurEditDialogViewModel(ContributionAuteurListViewModel contributionAuteurListViewModel, ContributionAuteurModel2 contributionAuteurModel2, IEnumerable<ContributionAuteurModel2> allContributionAuteurModels, IList<LiaisonTitreFormeModel2> liaisonTitreFormeModelList)
        {
            CodeContributionList = Instance.Auteur.CodeContribution.List;

            m_MainContributionAuteurListViewModel = contributionAuteurListViewModel;
            // Each item is rebuilt from its data through GetData, so edits in the dialog work on
            // new objects rather than the caller's models.
            var contributionAuteurs = contributionAuteurListViewModel.List.Select(l => new ContributionAuteur(l.Content.GetData())).ToList();
            // The local list is created without the list of all contributions or title links;
            // those are used only to fill ExistingAuteurList below.
            m_LocalContributionAuteurListViewModel = new ContributionAuteurListViewModel(contributionAuteurs, allContributionsAuteurs: null, liaisonTitreFormeModelList: null, modelMapper: new StrongReferenceModelMapper());
            m_LocalContributionAuteurListViewModel.OnEdit += LocalContributionAuteurListViewModel_OnEdit;
            m_LocalContributionAuteurListViewModel.PropertyChanged += this.ContributionsAuteurs_PropertyChanged;

            // Copies the edit flags by position. When several items are flagged, the last one
            // becomes Model.
            for (int i = 0; i < contributionAuteurListViewModel.List.Count; i++)
            {
                m_LocalContributionAuteurListViewModel.List[i].IsEditionMode = contributionAuteurListViewModel.List[i].IsEditionMode;
                if (m_LocalContributionAuteurListViewModel.List[i].IsEditionMode)
                {
                    this.Model = m_LocalContributionAuteurListViewModel.List[i].Content;
                }
            }
            // With no item in edit mode, the dialog starts on a blank model that carries an empty
            // proposal.
            if (Model == null)
            {
                this.Model = GetNewModel(true);
            }

            this.AddAuteurCommand = new DelegateCommand(this.AddAuteur, this.CanAddAuteur);
            this.ReinitCommand = new DelegateCommand(this.Reinit);
            this.CloseDialogCommand = new DelegateCommand(this.CloseDialog, this.CanCloseDialog);
            this.CancelDialogCommand = new DelegateCommand(this.CancelDialog);

            // Known authors only, sorted by the rank of their contribution code and then by
            // normalized form. For example, two entries with the same rank are ordered
            // alphabetically by FormeNormeeAuteur.
            var existingAuteurs = allContributionAuteurModels
                .Where(ca => !ca.IsAuteurInconnu)
                .OrderBy(ca => Instance.Auteur.CodeContributionToRangDictionary[ca.IdCodeContribution])
                .ThenBy(ca => ca.FormeNormeeAuteur)
                .Select(ca => new LocalExistingAuteursItem(ca));
            this.ExistingAuteurList = existingAuteurs.ToList();

            // The picker is created with multi-selection enabled, and IsMultiSelect is then set to
            // false. Its links open the author synthesis popup.
            this.AuteurPickerViewModel = new ContributionAuteur_AuteurPickerViewModel(null, isSingleSelection: false);
            this.AuteurPickerViewModel.List.PropertyChanged += AuteurPickerViewModel_PropertyChanged;
            this.AuteurPickerViewModel.List.OpenLink += OpenLinkCommand.PopupSynthese;
            this.AuteurPickerViewModel.IsMultiSelect = false;

            // When editing a contribution linked to an author, the search is prefilled with that
            // author's nominal form.
            if (contributionAuteurModel2 != null)
            {
                if (contributionAuteurModel2.IdAuteur.HasValue)
                {
                    ((AuteurQueryViewModel)this.AuteurPickerViewModel.Query).ElementForme = contributionAuteurModel2.FormeNominaleAuteur;
                }
            }

            // The unknown category is excluded, so a proposal can only be a physical person, a
            // collectivity or a congress.
            this.CategorieAuteurList = Instance.Auteur.CategorieList.Where(idLibelle => idLibelle.Id != Constants.Auteur.Categorie.IdInconnu).ToList();

            // Tab choice: editing a contribution with no author id opens Proposition. Creating
            // while known authors exist opens Existing. Every other case opens Search, for example
            // editing a linked author, or creating with an empty ExistingAuteurList.
            if (contributionAuteurModel2 != null && !contributionAuteurModel2.IdAuteur.HasValue)
            {
                this.SelectedTabTag = ContributionAuteurEditDialogViewModel.PropositionTabTag;
            }
            else if (this.ExistingAuteurList.Count > 0 && contributionAuteurModel2 == null)
            {
                this.SelectedTabTag = ContributionAuteurEditDialogViewModel.ExistingTabTag;
            }
            else
            {
                this.SelectedTabTag = ContributionAuteurEditDialogViewModel.SearchTabTag;
            }
        }

        /// <summary>
        /// Raised by the local list when an item enters edit mode (item set) or when editing is
        /// cancelled (null). Returns true in both cases.
        /// </summary>
        bool LocalContributionAuteurListViewModel_OnEdit(ContributionAuteurListViewModel.ItemViewModel item)
        {
            OnPropertyChanged("IsEditionMode");
            // On cancel, checks and picker selections are cleared and the form restarts on a blank
            // proposal.
            if (item == null) // Cancel edit
            {
                // decocher
                this.ExistingAuteurList.ForEach(o => { o.Checker.IsChecked = false; });
                this.AuteurPickerViewModel.ResetSelection(true);

                Model = GetNewModel(true);
                
            }
            else // Entree en mode édition
            {
                // The item's own model becomes Model, so later edits act directly on that list
                // entry.
                Model = item.Content;
                // ActiveFormeViewModel is cleared before BeginEdit. FormeViewModelsInit then
                // reloads the forms from the item and selects the category again, which sets a
                // fresh active form.
                ActiveFormeViewModel = null;
                BeginEdit();
                if (Model.IdAuteur.HasValue)
                {
                    ((AuteurQueryViewModel)AuteurPickerViewModel.Query).ElementForme = Model.FormeNominaleAuteur;
                    SelectedTabTag = SearchTabTag;
                }
                else
                {
                    SelectedTabTag = PropositionTabTag;
                }
            }
            return true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Changing Model also rebuilds and subscribes the language checklist. Reassigning the same
        /// instance does nothing.
        /// </summary>
        public ContributionAuteurModel2 Model
        {
            get
            {
                return m_Model;
            }
            private set
            {
                if (this.Model != value)
                {
                    // The field is set before the checklist is built, because the checklist reads
                    // the new Model's language list.
                    m_Model = value;
                    this.IdLangueTraductionListVM = new CheckedIdListViewModelShort(Model.IdLangueTraductionList, Instance.Global.LangueList);
                    this.IdLangueTraductionListVM.PropertyChanged += IdLangueTraductionListVM_PropertyChanged;
                    OnPropertyChanged("Model");
                }
            }
        }

        /// <summary>
        /// When language boxes are checked or unchecked, the list item being edited is told to
        /// refresh its own language view.
        /// </summary>
        void IdLangueTraductionListVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ContributionAuteurListViewModel.ItemViewModel emvm = m_LocalContributionAuteurListViewModel.GetEditionMode();
            if (emvm != null)
            {
                if (e.PropertyName == "Content")
                {
                    // some items were checked or unchecked
                    emvm.Refresh_IdLangueTraductionListVM();
                }
            }
        }

        public IList<IdCodeLibelleAbbrev<short>> CodeContributionList { get; private set; }

        public CheckedIdListViewModelShort IdLangueTraductionListVM
        {
            get
            {
                return m_IdLangueTraductionListVM;
            }
            private set
            {
                if (this.IdLangueTraductionListVM != value)
                {
                    m_IdLangueTraductionListVM = value;
                    OnPropertyChanged("IdLangueTraductionListVM");
                }
            }
        }


        /// <summary>
        /// Setting a new tag also raises ContributionEnabled, which is computed from it.
        /// </summary>
        public string SelectedTabTag
        {
            get
            {
                return m_SelectedTabTag;
            }
            set
            {
                if (value != m_SelectedTabTag)
                {
                    m_SelectedTabTag = value;
                    OnPropertyChanged("SelectedTabTag");
                    OnPropertyChanged("ContributionEnabled");
                }
            }
        }

        /// <summary>
        /// The contribution code is editable on every tab except Existing. On that tab each added
        /// entry keeps the code of the contribution it copies.
        /// </summary>
        public bool ContributionEnabled
        {
            get
            {
                return (SelectedTabTag != ExistingTabTag);
            }
        }

        #region Onglet "Existing"

        public List<LocalExistingAuteursItem> ExistingAuteurList { get; private set; }

        public ContributionAuteur_AuteurPickerViewModel AuteurPickerViewModel { get; private set; }

        #endregion


        #region Onglet "Proposition"

        /// <summary>
        /// Selecting a category swaps in the matching cached form view model. Any other value
        /// throws InvalidOperationException. The form view models must already exist, so BeginEdit
        /// has to have run first.
        /// </summary>
        public byte IdCategorieAuteur
        {
            get
            {
                return m_IdCategorieAuteur;
            }
            set
            {
                if (value != m_IdCategorieAuteur)
                {
                    m_IdCategorieAuteur = value;
                    switch (value)
                    {
                        case Constants.Auteur.Categorie.IdPersonnePhysique:
                            this.ActiveFormeViewModel = m_FormePersonnePhysiqueViewModel;
                            break;

                        case Constants.Auteur.Categorie.IdCollectivite:
                            this.ActiveFormeViewModel = m_FormeCollectiviteViewModel;
                            break;

                        case Constants.Auteur.Categorie.IdCongres:
                            this.ActiveFormeViewModel = m_FormeCongresViewModel;
                            break;

                        default:
                            throw new InvalidOperationException();
                    }
                    OnPropertyChanged("IdCategorieAuteur");
                    // Focus is queued on the dispatcher rather than set inline, so it runs after
                    // the current call has returned.
                    UIVisualizerService.ApplicationDispatcherBeginInvoke(() => ActiveFormeViewModel.FocusMainField(), System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
        }
        /// <summary>
        /// Categories offered in the Proposition tab, without the unknown category.
        /// </summary>
        public IList<IdLibelle<byte>> CategorieAuteurList { get; private set; }

        public FormeViewModel ActiveFormeViewModel
        {
            get
            {
                return m_ActiveFormeViewModel;
            }
            set
            {
                if (value != m_ActiveFormeViewModel)
                {
                    m_ActiveFormeViewModel = value;
                    OnPropertyChanged("ActiveFormeViewModel");
                }
            }
        }

        #endregion

        #region Commands

        public System.Windows.Input.ICommand AddAuteurCommand { get; private set; }
        public System.Windows.Input.ICommand ViewSyntheseAuteurCommand { get; private set; }
        public System.Windows.Input.ICommand DeleteAuteurCommand { get; private set; }
        public System.Windows.Input.ICommand ReinitCommand { get; private set; }
        public System.Windows.Input.ICommand CloseDialogCommand { get; private set; }
        public System.Windows.Input.ICommand CancelDialogCommand { get; private set; }

        #endregion

        #endregion


        #region Private methods

        /// <summary>
        /// Crée un model à partir du model de référence, en utilisant ses champs idCodeContribution et idLanguesTraductionList
        /// Si un modèle de référence n'est pas fourni, les champs prennent leur valeur par défaut
        /// </summary>
        /// <param name="avecProposition"></param>
        /// <returns></returns>
        private ContributionAuteurModel2 GetNewModel(bool avecProposition)
        {
            // GetNewModel: the new model takes the current Model's contribution code and
            // translation languages, or the author code and no languages when there is no Model
            // yet. For example, after adding a translator with two languages, the next blank form
            // keeps that code and those two languages. avecProposition attaches an empty
            // PersonneFormeData for the Proposition tab.
            var result = new ContributionAuteurModel2(new ContributionAuteur { PropositionPersonneForme = avecProposition ? new PersonneFormeData() : null }, null);

            result.IdCodeContribution = Model != null ? Model.IdCodeContribution : Constants.Auteur.CodeContribution.IdAuteur;

            var authorContribution = result;
            // The languages are copied one by one, so the new model's list does not share items
            // added later to the old one.
            if (Model != null)
            {
                foreach (var langue in Model.IdLanguesTraductionList)
                {
                    authorContribution.IdLanguesTraductionList.Add(langue);
                }
            }

            return result;

        }

        /// <summary>
        /// AddAuteur: commits the form state first, because the Proposition branch adds Model
        /// itself and needs its form attached. Each tab then builds new models and appends them to
        /// the local list, clears its own selection, and starts a new edit session.
        /// </summary>
        private void AddAuteur()
        {
            // sauvegarde l'état pas encore accepté
            PartielEndEdit();

            // Existing tab: one new contribution per checked row. Rows built from an existing
            // contribution copy all of its author fields. Rows built from an id and form set only
            // the id matching the form's type.
            if (SelectedTabTag == ExistingTabTag)
            {
                foreach (var auteur in ExistingAuteurList)
                {
                    if (auteur.Checker.IsChecked)
                    {
                        var newContributionAuteurModel = GetNewModel(avecProposition: false);
                        // The fields copied here override the code and languages GetNewModel took
                        // from the current Model.
                        if (auteur.ContributionAuteurModel2 != null)
                        {
                            // Contribution qui existe déjà
                            newContributionAuteurModel.IdAuteur = auteur.ContributionAuteurModel2.IdAuteur;
                            newContributionAuteurModel.IsAuteurInconnu = auteur.ContributionAuteurModel2.IsAuteurInconnu;
                            newContributionAuteurModel.IdPersonne = auteur.ContributionAuteurModel2.IdPersonne;
                            newContributionAuteurModel.IdCollectivite = auteur.ContributionAuteurModel2.IdCollectivite;
                            newContributionAuteurModel.IdCongres = auteur.ContributionAuteurModel2.IdCongres;
                            newContributionAuteurModel.FormePersonnePhysiqueViewModel = auteur.ContributionAuteurModel2.FormePersonnePhysiqueViewModel;
                            newContributionAuteurModel.FormeCollectiviteViewModel = auteur.ContributionAuteurModel2.FormeCollectiviteViewModel;
                            newContributionAuteurModel.FormeCongresViewModel = auteur.ContributionAuteurModel2.FormeCongresViewModel;
                            newContributionAuteurModel.FormeNormeeAuteur = auteur.ContributionAuteurModel2.FormeNormeeAuteur;
                            newContributionAuteurModel.FormeNominaleAuteur = auteur.ContributionAuteurModel2.FormeNominaleAuteur;
                            newContributionAuteurModel.IdCodeContribution = auteur.ContributionAuteurModel2.IdCodeContribution;
                            newContributionAuteurModel.IdLanguesTraductionList.Clear();
                            foreach (var langue in auteur.ContributionAuteurModel2.IdLanguesTraductionList)
                            {
                                newContributionAuteurModel.IdLanguesTraductionList.Add(langue);
                            }

                        }
                        else
                        {
                            // Rows whose form view model is none of the three types still get a
                            // contribution, but its author fields are left blank.
                            if (auteur.FormeViewModel is FormePersonnePhysiqueViewModel)
                            {
                                newContributionAuteurModel.IdAuteur = null;
                                newContributionAuteurModel.IdPersonne = auteur.Id;
                                newContributionAuteurModel.IdCollectivite = null;
                                newContributionAuteurModel.IdCongres = null;
                                newContributionAuteurModel.FormePersonnePhysiqueViewModel = auteur.FormeViewModel as FormePersonnePhysiqueViewModel;
                                newContributionAuteurModel.FormeNormeeAuteur = auteur.FormeNormee;
                                newContributionAuteurModel.FormeNominaleAuteur = auteur.FormeNormee;
                            }
                            else if (auteur.FormeViewModel is FormeCollectiviteViewModel)
                            {
                                newContributionAuteurModel.IdAuteur = null;
                                newContributionAuteurModel.IdPersonne = null;
                                newContributionAuteurModel.IdCollectivite = auteur.Id;
                                newContributionAuteurModel.IdCongres = null;
                                newContributionAuteurModel.FormeCollectiviteViewModel = auteur.FormeViewModel as FormeCollectiviteViewModel;
                                newContributionAuteurModel.FormeNormeeAuteur = auteur.FormeNormee;
                                newContributionAuteurModel.FormeNominaleAuteur = auteur.FormeNormee;
                            }
                            else if (auteur.FormeViewModel is FormeCongresViewModel)
                            {
                                newContributionAuteurModel.IdAuteur = null;
                                newContributionAuteurModel.IdPersonne = null;
                                newContributionAuteurModel.IdCollectivite = null;
                                newContributionAuteurModel.IdCongres = auteur.Id;
                                newContributionAuteurModel.FormeCongresViewModel = auteur.FormeViewModel as FormeCongresViewModel;
                                newContributionAuteurModel.FormeNormeeAuteur = auteur.FormeNormee;
                                newContributionAuteurModel.FormeNominaleAuteur = auteur.FormeNormee;
                            }
                        }

                        // Each row is unchecked once added, so a second click does not duplicate
                        // it.
                        ContributionsAuteursListVM.Add(newContributionAuteurModel);
                        auteur.Checker.IsChecked = false;
                    }

                }
                // The header checkbox is reset as well, since no row is left checked.
                CheckAll = false;
            }
            else if (SelectedTabTag == SearchTabTag)
            {
                // Search tab: one contribution per checked author that has at least one authority
                // form. Authors without a form are skipped, and nothing reports it.
                foreach (var auteur in AuteurPickerViewModel.List.EnumerateChecked())
                {
                    if (auteur.FormeAutorite.Count > 0)
                    {
                        var newContributionAuteurModel = GetNewModel(avecProposition: false);
                        newContributionAuteurModel.IdAuteur = auteur.EntiteReference.Id;
                        // A picked author whose category is the unknown category is added as an
                        // unknown author.
                        newContributionAuteurModel.IsAuteurInconnu = (auteur.IdCategorie == Constants.Auteur.Categorie.IdInconnu);
                        newContributionAuteurModel.IdPersonne = auteur.IdPersonne;
                        newContributionAuteurModel.IdCollectivite = auteur.IdCollectivite;
                        newContributionAuteurModel.IdCongres = auteur.IdCongres;

                        // on prend la première forme
                        newContributionAuteurModel.FormeNormeeAuteur = auteur.FormeAutorite[0].FormeNormee;
                        newContributionAuteurModel.FormeNominaleAuteur = auteur.FormeAutorite[0].FormeNominale;

                        ContributionsAuteursListVM.Add(newContributionAuteurModel);
                    }
                }
                // ResetSelection is called with false here, while the cancel and Reinit paths pass
                // true.
                AuteurPickerViewModel.ResetSelection(false);
            }
            else if (SelectedTabTag == PropositionTabTag)
            {
                // Proposition tab: all identifiers are cleared, so the entry stands only for its
                // proposed form, not for a stored author, person, collectivity or congress.
                Model.Id = null;
                Model.IdAuteur = null;
                Model.IdPersonne = null;
                Model.IdCollectivite = null;
                Model.IdCongres = null;
                Model.IsAuteurInconnu = false;

                // The Model instance itself goes into the list, and a new blank Model replaces it
                // right after. The added entry is therefore not modified by later typing.
                ContributionsAuteursListVM.Add(Model);
                Model = GetNewModel(true);
                ActiveFormeViewModel = null;
            }

            // Starts a new edit session on the current Model, which rebuilds the form view models
            // and the category, then refreshes IsEditionMode.
            BeginEdit();
            OnPropertyChanged("IsEditionMode");
        }

        /// <summary>
        /// Checking or unchecking the header applies the same state to every row of the Existing
        /// tab. Nothing happens when the value is unchanged.
        /// </summary>
        public bool CheckAll
        {
            get
            {
                return m_CheckAll;
            }
            set
            {
                if (CheckAll != value)
                {
                    m_CheckAll = value;
                    OnPropertyChanged("CheckAll");

                    foreach (var auteur in ExistingAuteurList)
                    {
                        auteur.Checker.IsChecked = m_CheckAll;
                    }
                }
            }
        }

        /// <summary>
        /// The Existing tab can add when at least one row is checked.
        /// </summary>
        private bool IsExistingTabValide()
        {
            return ExistingAuteurList.Any(o => o.Checker.IsChecked == true);
        }

        private bool IsSearchTabValide()
        {
            return AuteurPickerViewModel.List.EnumerateChecked().Count() > 0;
        }

        /// <summary>
        /// The proposal is valid when the active form reports no error through IDataErrorInfo.
        /// ActiveFormeViewModel must be set.
        /// </summary>
        private bool IsPropositionTabValide()
        {
            return (string.IsNullOrEmpty(((IDataErrorInfo)ActiveFormeViewModel).Error));
        }

        /// <summary>
        /// The proposal counts as empty when the active form has no normalized form yet.
        /// </summary>
        private bool IsPropositionTabEmpty()
        {
            return (string.IsNullOrEmpty(ActiveFormeViewModel.FormeNormee));
        }

        /// <summary>
        /// Enables Add according to the active tab. An unknown tag disables it.
        /// </summary>
        private bool CanAddAuteur()
        {
            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.ExistingTabTag)
            {
                return IsExistingTabValide();
            }

            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.SearchTabTag)
            {
                return IsSearchTabValide();
            }

            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.PropositionTabTag)
            {
                return IsPropositionTabValide();
            }

            return false;
        }

        #endregion


        /// <summary>
        /// Exposes the local working list, not the caller's list.
        /// </summary>
        public ContributionAuteurListViewModel ContributionsAuteursListVM
        {
            get
            {
                return m_LocalContributionAuteurListViewModel;
            }
        }


        /// <summary>
        /// Any change on the local list is re-raised as a change of ContributionsAuteursListVM, so
        /// bindings read it again.
        /// </summary>
        void ContributionsAuteurs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("ContributionsAuteursListVM");
        }

        /// <summary>
        /// True while an item of the local list is in edit mode. It is raised by hand after OnEdit
        /// and AddAuteur, because nothing else notifies it.
        /// </summary>
        public bool IsEditionMode
        {
            get
            {
                return m_LocalContributionAuteurListViewModel.GetEditionMode() != null;
            }
        }

        /// <summary>
        /// Snapshots Model's author fields and forms, then prepares the form view models and
        /// category from Model. It must run before the form view models are used.
        /// </summary>
        public void BeginEdit()
        {
            m_IdAuteurBackup = Model.IdAuteur;
            m_IsAuteurInconnuBackup = Model.IsAuteurInconnu;
            m_IdPersonneBackup = Model.IdPersonne;
            m_IdCollectiviteBackup = Model.IdCollectivite;
            m_IdCongresBackup = Model.IdCongres;
            // A new list is built here so that later changes to Model's languages do not reach the
            // backup.
            m_IdLangueTraductionListBackup = new List<short>(Model.IdLangueTraductionList);
            m_FormeNormeeAuteurBackup = Model.FormeNormeeAuteur;
            m_FormeNominaleAuteurBackup = Model.FormeNominaleAuteur;

            FormeViewModelsInit(Model);
        }

        /// <summary>
        /// Restores Model from the BeginEdit snapshot and rolls back the three forms. It then
        /// clears edit mode on the caller's list, not on the local one.
        /// </summary>
        public void CancelEdit()
        {
            Model.IdAuteur = m_IdAuteurBackup;
            Model.IsAuteurInconnu = m_IsAuteurInconnuBackup;
            Model.IdPersonne = m_IdPersonneBackup;
            Model.IdCollectivite = m_IdCollectiviteBackup;
            Model.IdCongres = m_IdCongresBackup;
            m_IdLangueTraductionListBackup.AssignTo(Model.IdLangueTraductionList);

            Model.FormeNormeeAuteur = m_FormeNormeeAuteurBackup;
            Model.FormeNominaleAuteur = m_FormeNominaleAuteurBackup;

            FormeViewModelsCancelEdit();
            m_MainContributionAuteurListViewModel.SetEditionMode(null);
        }

        /// <summary>
        /// Commits all three forms, then detaches them from Model. On the Proposition tab only the
        /// form of the selected category is attached again. On other tabs Model keeps no form. A
        /// category other than the three known ones throws InvalidOperationException.
        /// </summary>
        public void PartielEndEdit()
        {
            // formes
            m_FormePersonnePhysiqueViewModel.EndEdit();
            m_FormeCollectiviteViewModel.EndEdit();
            m_FormeCongresViewModel.EndEdit();

            // Detaching first ensures that a form typed for another category does not stay
            // attached to the model.
            Model.FormePersonnePhysiqueViewModel = null;
            Model.FormeCollectiviteViewModel = null;
            Model.FormeCongresViewModel = null;

            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.PropositionTabTag)
            {
                switch (IdCategorieAuteur)
                {
                    case Constants.Auteur.Categorie.IdPersonnePhysique:
                        Model.FormePersonnePhysiqueViewModel = m_FormePersonnePhysiqueViewModel;
                        break;
                    case Constants.Auteur.Categorie.IdCollectivite:
                        Model.FormeCollectiviteViewModel = m_FormeCollectiviteViewModel;
                        break;
                    case Constants.Auteur.Categorie.IdCongres:
                        Model.FormeCongresViewModel = m_FormeCongresViewModel;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Confirms the dialog's work: forms are committed, then the caller's list is replaced by
        /// the contents of the local list. Additions made in the dialog reach the caller only here.
        /// </summary>
        public void EndEdit()
        {
            PartielEndEdit();

            m_MainContributionAuteurListViewModel.ReplaceBy(m_LocalContributionAuteurListViewModel.List.Select(ca => ca.Content));
        }

        /// <summary> Crée les FormeViewModel </summary>
        /// <param name="contributionAuteurModel2"></param>
        private void FormeViewModelsInit(ContributionAuteurModel2 contributionAuteurModel2 = null)
        {
            // FormeViewModelsInit: with a model, its form view models are taken, and any missing
            // one is created empty. Without a model, the current ones are kept. All three then
            // begin an edit so that CancelEdit can roll them back.
            if (contributionAuteurModel2 != null)
            {
                m_FormePersonnePhysiqueViewModel = contributionAuteurModel2.FormePersonnePhysiqueViewModel;
                m_FormeCollectiviteViewModel = contributionAuteurModel2.FormeCollectiviteViewModel;
                m_FormeCongresViewModel = contributionAuteurModel2.FormeCongresViewModel;
            }

            m_FormePersonnePhysiqueViewModel = m_FormePersonnePhysiqueViewModel ?? new FormePersonnePhysiqueViewModel(new PersonneFormeData());
            m_FormeCollectiviteViewModel = m_FormeCollectiviteViewModel ?? new FormeCollectiviteViewModel(new DataContracts.Domain.Collectivite.CollectiviteFormeData());
            m_FormeCongresViewModel = m_FormeCongresViewModel ?? new FormeCongresViewModel(new DataContracts.Domain.Congres.CongresFormeData());

            // An edit is begun on each form, including those for categories not in use, because
            // PartielEndEdit and FormeViewModelsCancelEdit always end or cancel all three.
            m_FormePersonnePhysiqueViewModel.BeginEdit();
            m_FormeCollectiviteViewModel.BeginEdit();
            m_FormeCongresViewModel.BeginEdit();

            // The field is cleared directly, bypassing the setter, so the assignment below runs
            // the switch and sets ActiveFormeViewModel even when the category is unchanged.
            m_IdCategorieAuteur = 0;

            // Category choice: a linked author, no model, or no clue at all gives physical person.
            // Otherwise the first of person, collectivity or congress with an id or an attached
            // form wins. For example, a model with only IdCongres set gives congress.
            if (contributionAuteurModel2 == null)
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdPersonnePhysique;
            }
            else if (contributionAuteurModel2.IdAuteur.HasValue)
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdPersonnePhysique;
            }
            else if (contributionAuteurModel2.IdPersonne.HasValue || contributionAuteurModel2.FormePersonnePhysiqueViewModel != null)
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdPersonnePhysique;
            }
            else if (contributionAuteurModel2.IdCollectivite.HasValue || contributionAuteurModel2.FormeCollectiviteViewModel != null)
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdCollectivite;
            }
            else if (contributionAuteurModel2.IdCongres.HasValue || contributionAuteurModel2.FormeCongresViewModel != null)
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdCongres;
            }
            else
            {
                IdCategorieAuteur = Constants.Auteur.Categorie.IdPersonnePhysique;
            }
        }

        /// <summary>
        /// Rolls back the pending edits of all three forms.
        /// </summary>
        private void FormeViewModelsCancelEdit()
        {
            m_FormePersonnePhysiqueViewModel.CancelEdit();
            m_FormeCollectiviteViewModel.CancelEdit();
            m_FormeCongresViewModel.CancelEdit();
        }

        void AuteurPickerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reinit: clears the active tab's pending input. The category chosen on the Proposition
        /// tab and the physical-person IsNomDirect flag are read before CancelEdit, and both are
        /// restored after a new edit begins.
        /// </summary>
        private void Reinit()
        {
            byte idCategorieAuteur = this.IdCategorieAuteur;
            bool nomDirect = m_FormePersonnePhysiqueViewModel.IsNomDirect;

            // CancelEdit rolls Model and the forms back before the tab-specific cleanup below.
            CancelEdit();

            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.ExistingTabTag)
            {
                // decocher
                this.ExistingAuteurList.ForEach(o => { o.Checker.IsChecked = false; });
            }
            else if (SelectedTabTag == ContributionAuteurEditDialogViewModel.SearchTabTag)
            {
                this.AuteurPickerViewModel.ResetSelection(true);
            }
            else if (SelectedTabTag == ContributionAuteurEditDialogViewModel.PropositionTabTag)
            {
                Model = GetNewModel(true);
            }

            // BeginEdit re-creates or reloads the forms and resets the category, so the saved
            // values can only be restored after this line.
            BeginEdit();

            // Only the Proposition tab restores the saved category and IsNomDirect flag. The other
            // tabs keep the category BeginEdit chose.
            if (SelectedTabTag == ContributionAuteurEditDialogViewModel.PropositionTabTag)
            {
                m_FormePersonnePhysiqueViewModel.IsNomDirect = nomDirect;
                IdCategorieAuteur = idCategorieAuteur;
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
        /// Closing is blocked, and ErrorTip explains why, when the local list reports an error or
        /// the active tab holds unsaved input. When closing is allowed, the tip becomes null.
        /// </summary>
        private bool CanCloseDialog()
        {
            // The list's own validation message takes priority over the pending-input check.
            string tip = ContributionsAuteursListVM.Error;
            if (string.IsNullOrEmpty(tip))
            {
                tip = null;
                // Existing or Search block closing while anything is checked. Proposition blocks
                // closing unless the form is both empty and invalid. For example, a typed but
                // unadded form with no errors blocks closing, while a blank form with a missing
                // required field allows it.
                if (SelectedTabTag == ExistingTabTag && IsExistingTabValide()
                    || SelectedTabTag == SearchTabTag && IsSearchTabValide()
                    || SelectedTabTag == PropositionTabTag && !(IsPropositionTabEmpty() && !IsPropositionTabValide()))
                {
                    // Bizarre comme cas, mais peut arriver si on a rentré des non valides au préalable, puis basculé sur un onglet valide
                    tip = "Ajoutez les auteurs sélectionnés/proposés ou réinitialisez";
                }
            }
            // CanCloseDialog also sets the tip as it evaluates, so the message follows the
            // command's state.
            this.ErrorTip = tip;

            return tip == null;
        }


        /// <summary>
        /// Ends the dialog with a positive result.
        /// </summary>
        private void CloseDialog()
        {
            this.EndDialog(true);
        }

        private void CancelDialog()
        {
            this.EndDialog(false);
        }


        #region Local types

        /// <summary>
        /// One row of the Existing tab with its own checkbox. It either wraps a contribution
        /// already in use or holds an id, a form view model and its forms directly.
        /// </summary>
        public class LocalExistingAuteursItem
        {
            public Checker Checker { get; set; }
            public System.Windows.Input.ICommand ViewSyntheseAuteurCommand { get; set; }

            public ContributionAuteurModel2 ContributionAuteurModel2 { get; set; }

            public int? Id { get; set; }

            public FormeViewModel FormeViewModel { get; set; }
            public string FormeNormee { get; set; }
            public string FormeNominale { get; set; }


            /// <summary>
            /// The synthesis command is created only by this constructor, and it depends on
            /// ContributionAuteurModel2.
            /// </summary>
            public LocalExistingAuteursItem(ContributionAuteurModel2 contributionAuteurModel2)
            {
                this.Checker = new Checker(false);

                this.ViewSyntheseAuteurCommand = new DelegateCommand(this.ViewSyntheseAuteur, this.CanViewSyntheseAuteur);

                ContributionAuteurModel2 = contributionAuteurModel2;
            }

            /// <summary>
            /// This constructor sets no ViewSyntheseAuteurCommand and no ContributionAuteurModel2,
            /// so the display properties fall back to the fields set here.
            /// </summary>
            public LocalExistingAuteursItem(int? id, FormeViewModel formeViewModel, string formeNormee, string formeNominale)
            {
                this.Checker = new Checker(false);

                this.Id = id;
                this.FormeViewModel = formeViewModel;
                this.FormeNormee = formeNormee;
                this.FormeNominale = formeNominale;
            }

            /// <summary>
            /// Opens the synthesis popup of the linked author, passing an empty label.
            /// </summary>
            private void ViewSyntheseAuteur()
            {
                if (this.ContributionAuteurModel2.IdAuteur.HasValue)
                {
                    OpenLinkCommand.PopupSynthese(new DataContracts.Data.EntiteReferenceLibelle(Constants.Global.TypeEntite.IdAuteur, this.ContributionAuteurModel2.IdAuteur.Value, string.Empty));
                }
            }

            /// <summary>
            /// The synthesis is available only for a wrapped contribution that has an author id and
            /// is not an unknown author.
            /// </summary>
            private bool CanViewSyntheseAuteur()
            {
                if (this.ContributionAuteurModel2 != null)
                {
                    if (this.ContributionAuteurModel2.IdAuteur.HasValue)
                    {
                        return !this.ContributionAuteurModel2.IsAuteurInconnu;
                    }
                }
                return false;
            }

            /// <summary>
            /// The display properties read the wrapped contribution when there is one. Otherwise
            /// they return an empty string, null, or the row's own forms.
            /// </summary>
            public string LanguesDisplayString
            {
                get
                {
                    if (this.ContributionAuteurModel2 != null)
                    {
                        return this.ContributionAuteurModel2.LanguesDisplayString;
                    }
                    return string.Empty;
                }
            }

            public short? IdCodeContribution
            {
                get
                {
                    if (this.ContributionAuteurModel2 != null)
                    {
                        return this.ContributionAuteurModel2.IdCodeContribution;
                    }
                    return null;
                }
            }

            public string FormeNormeeAuteur
            {
                get
                {
                    if (this.ContributionAuteurModel2 != null) return this.ContributionAuteurModel2.FormeNormeeAuteur;
                    return this.FormeNormee;
                }
            }

            public string FormeNominaleAuteur
            {
                get
                {
                    if (this.ContributionAuteurModel2 != null) return this.ContributionAuteurModel2.FormeNominaleAuteur;
                    return this.FormeNominale;
                }
            }
        };




        #endregion

    }
}
