/*
 * Presents the title-form links of a record as an ordered, editable list.
 * LiaisonTitreFormeListModel wraps the incoming LiaisonTitreForme list in an observable collection
 * of LiaisonTitreFormeModel2. LiaisonTitreFormeListViewModel builds one ItemViewModel per model
 * and keeps that collection in step when items are added, moved or deleted. Every change first
 * asks the injected preview callback for permission, and adding runs a chain of picker dialogs
 * that any cancel can abort. Each ItemViewModel derives its editable flags from the link's
 * category and from whether it points to an existing title form or exhibition.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
    using SynoVex.Welnolia.Refonte.Models;
    using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
    using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
    using SynoVex.Welnolia.Refonte.ViewModels.TitreForme;
    using SynoVex.Utility;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;

    using TitreFormeCategorie = SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie;

    /// <summary>
    /// Holds both the raw data list and its model wrappers, and exposes their combined validation
    /// errors through IDataErrorInfo.
    /// </summary>
    public class LiaisonTitreFormeListModel : ObservableObject, IDataErrorInfo
    {
        #region Members

        /// <summary>
        /// The same list instance handed to the constructor; GetDataForUpdate writes into it and
        /// returns it, so callers get back the reference they passed in.
        /// </summary>
        private IList<LiaisonTitreForme> m_LiaisonTitreFormeList;
        #endregion Members

        #region Fields

        /// <summary>
        /// One model per data entry, in the data list's order; the list view model adds, swaps and
        /// removes entries here by index.
        /// </summary>
        public ObservableCollection<LiaisonTitreFormeModel2> LiaisonTitreFormeModelList { get; private set; }

        #endregion Fields

        #region Public Functions

        /// <summary>
        /// Projects each model's update data in collection order and passes the sequence to
        /// AssignTo with the stored list, then returns that stored list.
        /// </summary>
        public IList<LiaisonTitreForme> GetDataForUpdate()
        {
            this.LiaisonTitreFormeModelList.Select(ltfm => ltfm.GetDataForUpdate()).AssignTo(this.m_LiaisonTitreFormeList);
            return this.m_LiaisonTitreFormeList;
        }

        #endregion Public Functions

        #region Constructors and Destructors

        /// <summary>
        /// The mapper's Get receives each data item plus a factory, so models are built through the
        /// mapper rather than directly; the collection keeps the source order.
        /// </summary>
        public LiaisonTitreFormeListModel(IList<LiaisonTitreForme> liaisonTitreFormeList, IModelMapper modelMapper)
        {
            this.m_LiaisonTitreFormeList = liaisonTitreFormeList;
            var models = from ltf in liaisonTitreFormeList
                     select modelMapper.Get(ltf, data => new LiaisonTitreFormeModel2(data, modelMapper));
            this.LiaisonTitreFormeModelList = new ObservableCollection<LiaisonTitreFormeModel2>(models);
        }

        #endregion Constructors and Destructors
        #region Validation

        /// <summary>
        /// Aggregates child errors only; it returns null when no child reports an error, so a null
        /// here means the whole list is valid.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder errorBuilder = null;
                // Each child's Error is read once to filter and again to select. For children
                // reporting "A", null and "B", the result is "A", a newline, then "B"; the null
                // child is skipped and no leading newline is written.
                foreach (string childError in LiaisonTitreFormeModelList.Where(l => l.Error != null).Select(l => l.Error))
                {
                    if (errorBuilder == null)
                    {
                        errorBuilder = new StringBuilder(childError);
                    }
                    else
                    {
                        errorBuilder.AppendLine().Append(childError);
                    }
                }
                if (errorBuilder != null)
                {
                    return errorBuilder.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Per-column validation has no rules here: every column name yields null, so only Error
        /// carries messages.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps the view-model list and the model collection aligned. Add, MoveUp, MoveDown and Delete
    /// each check the preview callback before changing anything, and the Model* overrides apply the
    /// matching change to the model collection.
    /// </summary>
    public class LiaisonTitreFormeListViewModel : RankedListViewModel<LiaisonTitreFormeListViewModel.ItemViewModel>
    {
        #region Members

        private readonly LiaisonTitreFormeListModel m_LiaisonTitreFormeListModel;
        private readonly IModelMapper m_ModelMapper;
        /// <summary>
        /// Permission gate shared with every item and its nested editors; when it returns false,
        /// the add, move, delete or edit is skipped without any change.
        /// </summary>
        private readonly Func<bool> m_PreviewUpdate;
        #endregion Members

        #region Constructors and Destructors

        /// <summary>
        /// AutoWidthViewModel must exist before the PropertyChanged handler is attached, because
        /// the handler calls into it. InitList then fills the list from the models already present.
        /// </summary>
        public LiaisonTitreFormeListViewModel(LiaisonTitreFormeListModel liaisonTitreFormeListModel, Func<bool> previewUpdate, IModelMapper modelMapper)
        {
            this.m_LiaisonTitreFormeListModel = liaisonTitreFormeListModel;
            this.m_ModelMapper = modelMapper;
            this.m_PreviewUpdate = previewUpdate;
            this.AutoWidthViewModel = new AutoWidthViewModel();
            // Any property change on this list view model, whatever its name, triggers an
            // auto-width pass.
            this.PropertyChanged += LiaisonTitreFormeListViewModel_PropertyChanged;
            InitList();
        }


        private void LiaisonTitreFormeListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AutoWidthViewModel.TriggerAutoWidth();
        }

        #endregion Constructors and Destructors

        #region Public Properties


        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        #endregion Public Properties

        #region CRUD M/VM

        /// <summary>
        /// Builds a new link from the title-form picker. Any branch can still refuse the add: the
        /// gate, a cancelled picker, a cancelled collectivité or person dialog, or a cancelled
        /// title edit all return before the item is added.
        /// </summary>
        protected override void Add()
        {
            if (m_PreviewUpdate())
            {                
                var titreFormePickerDialogViewModel = new TitreFormePickerDialogViewModel();
                // Only an explicit true continues; false and a null result from the dialog both
                // end the add.
                if (titreFormePickerDialogViewModel.ExecuteDialog("TitreFormePicker", "ExtendibleDialogWindow", "Choix de titre de forme") != true)
                    return;

                        var ltf =  new LiaisonTitreForme()
                                       {
                                           Categorie = titreFormePickerDialogViewModel.Categorie
                                       };
                // Only the three listed categories get extra fields; any other category keeps just
                // Categorie.
                switch (titreFormePickerDialogViewModel.Categorie)
                {
                    case TitreFormeCategorie.Exposition:
                                // An existing title form supplies its id, city and host
                                // collectivité: Libelle becomes the normalised form and Code the
                                // nominal form.
                                if (titreFormePickerDialogViewModel.SelectedTitreFormeNode != null)
                                {
                                    ltf.IdTitreForme = titreFormePickerDialogViewModel.SelectedTitreFormeNode.IdTitreForme;
                            if (titreFormePickerDialogViewModel.SelectedTitreFormeNode.CollectiviteAccueil != null)
                            {
                                ltf.IdCollectiviteAccueil = titreFormePickerDialogViewModel.SelectedTitreFormeNode.CollectiviteAccueil.Id;
                                ltf._FormeNormeeCollectiviteAccueil = titreFormePickerDialogViewModel.SelectedTitreFormeNode.CollectiviteAccueil.Libelle;
                                ltf._FormeNominaleCollectiviteAccueil = titreFormePickerDialogViewModel.SelectedTitreFormeNode.CollectiviteAccueil.Code;
                            }
                                    ltf.Ville = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Ville;
                                }
                                else
                                {
                            // With no existing title form, the names are blanked and an empty
                            // CollectiviteFormeData is set as the host collectivité proposal.
                            ltf._FormeNormeeCollectiviteAccueil = "";
                            ltf._FormeNominaleCollectiviteAccueil = "";
                            ltf.PropositionCollectiviteAccueilForme = new CollectiviteFormeData();
                                        ltf.Ville = "";
                                    }
                                    // An existing exhibition supplies its organiser list, mapped
                                    // the same way (Id, Libelle as normalised, Code as nominal).
                                    // Without one, an empty TitreDetails and an empty organiser
                                    // list are created instead.
                                    if (titreFormePickerDialogViewModel.SelectedExpositionNode != null)
                                    {
                                ltf.IdExposition = titreFormePickerDialogViewModel.SelectedExpositionNode.IdExposition;
                                ltf.CollectiviteOrganisatriceList = titreFormePickerDialogViewModel.SelectedExpositionNode.CollectiviteOrganisatriceList.Select(idCodeLibelle => new LiaisonTitreForme.CollectiviteOrganisatrice
                                                                                                                                {
                                        IdCollectivite = idCodeLibelle.Id,
                                        _FormeNormeeCollectivite = idCodeLibelle.Libelle,
                                        _FormeNominaleCollectivite = idCodeLibelle.Code
                                                                                                                                }).ToList();
                                    }
                                    else
                                    {
                                ltf.Titre = new TitreDetails();
                                ltf.CollectiviteOrganisatriceList = new List<LiaisonTitreForme.CollectiviteOrganisatrice>();
                                    }
                            // DateDebut and DateFin are set to empty strings rather than left
                            // null, because ItemViewModel creates the start and end date editors
                            // only for non-null values. Setting CatalogueExposition makes
                            // HasCatalogueExposition true.
                            ltf.CatalogueExposition = true;
                            ltf.DateDebut = "";
                            ltf.DateFin = "";
                        break;
                    // For a new treatise with no existing title form, only the city and date are
                    // cleared; no id is set.
                    case TitreFormeCategorie.Traite:
                                if (titreFormePickerDialogViewModel.SelectedTitreFormeNode != null)
                                {
                                ltf.IdTitreForme = titreFormePickerDialogViewModel.SelectedTitreFormeNode.IdTitreForme;
                                ltf.Ville = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Ville;
                                ltf.Date = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Date;
                                }
                                else
                                {
                                ltf.Ville = "";
                                ltf.Date = "";
                            }
                            break;
                        // With no existing title form, an empty PersonneFormeData is set as the
                        // person proposal, which the person dialog below then works on.
                        case TitreFormeCategorie.Melanges:
                            if (titreFormePickerDialogViewModel.SelectedTitreFormeNode != null)
                                {
                                ltf.IdTitreForme = titreFormePickerDialogViewModel.SelectedTitreFormeNode.IdTitreForme;
                                if (titreFormePickerDialogViewModel.SelectedTitreFormeNode.Personne != null)
                                {
                                    ltf.IdPersonne = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Personne.Id;
                                    ltf._FormeNormeePersonne = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Personne.Libelle;
                                    ltf._FormeNominalePersonne = titreFormePickerDialogViewModel.SelectedTitreFormeNode.Personne.Code;
                                }
                            }
                                else
                                {
                                    ltf.PropositionPersonneForme = new PersonneFormeData();
                                }
                            break;
                }
                
                // Built through the same model type the list holds; the checks below read its form
                // view models rather than the raw data.
                var liaisonTitreFormeModel = new LiaisonTitreFormeModel2(ltf, m_ModelMapper);
                // When the model exposes a host collectivité form, the create dialog offers the
                // forms already used by Exposition items. A null result cancels the whole add.
                if (liaisonTitreFormeModel.FormeCollectiviteAccueilViewModel != null)
                                {
                   var pickerResult = CollectivitePickerOrExNihiloEditViewModel.RunCreateDialog(this.GetExistingFormeCollectiviteViewModelList());
                    if (!HandleCollectivitePickerResult(liaisonTitreFormeModel, pickerResult))
                    {
                        return;
                    }
                }
                // Same step for the person of a Mélanges item, offering the forms already used by
                // other Mélanges items.
                if (liaisonTitreFormeModel.FormePersonnePhysiqueViewModel != null)
                {
                    var pickerResult = PersonnePhysiquePickerOrExNihiloEditViewModel.RunCreateDialog(this.GetExistingFormePersonnePhysiqueViewModelList());
                    if (!HandlePersonnePhysiquePickerResult(liaisonTitreFormeModel, pickerResult))
                    {
                        return;
                    }
                }
                var vm = new ItemViewModel(this, liaisonTitreFormeModel);
                var addVM = true;
                // An existing exhibition gives its title directly and overrides whatever the
                // ItemViewModel constructor derived. Otherwise, an item with title details opens
                // the title editor, and cancelling that editor drops the item.
                if (titreFormePickerDialogViewModel.SelectedExpositionNode != null)
                {
                    vm.Content.TitreExposition = titreFormePickerDialogViewModel.SelectedExpositionNode.Titre;
                }
                else
                {
                    if (vm.Content.TitreDetailsModel != null)
                    {
                        addVM = vm.EditTitreExposition();
                    }
                }
                // Items without title details and without a selected exhibition skip the editor
                // and are added as built.
                if (addVM)
                {
                    // Goes through the base class Add; ModelAdd below is the override that appends
                    // the content to the model collection.
                    this.Add(vm);
                }
            }
        }

        /// <summary>
        /// Moving, like adding and deleting, is gated by the preview callback; a refused move
        /// leaves both lists unchanged.
        /// </summary>
        public override void MoveUp(ItemViewModel item)
                    {
            if (m_PreviewUpdate())
            {
                base.MoveUp(item);
            }
        }

        public override void MoveDown(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.MoveDown(item);
            }
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        protected override void Delete(ItemViewModel item)
        {
            if (m_PreviewUpdate())
                    {
                base.Delete(item);
            }
        }

        /// <summary>
        /// Appends to the end of the model collection, matching a new item placed last in the list.
        /// </summary>
        protected override void ModelAdd(ItemViewModel item)
        {
            this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList.Add(item.Content);
        }

        /// <summary>
        /// Swaps the two models in place by index. Example: with models A, B, C, swapping 0 and 2
        /// gives C, B, A.
        /// </summary>
        protected override void ModelSwap(int index1, int index2)
        {
            LiaisonTitreFormeModel2 tmp = this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList[index1];
            this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList[index1] = this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList[index2];
            this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList[index2] = tmp;
        }

        /// <summary>
        /// Removes by index, so the model collection must be in the same order as the list for the
        /// right model to go.
        /// </summary>
        protected override void ModelDelete(int index)
        {
            this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList.RemoveAt(index);
        }
        #endregion CRUD VM

        /// <summary>
        /// This needs to be public since it is used by the user control to bind width from top to bottom
        /// </summary>
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        /// <summary>
        /// Uses AddToListOnly because these models already sit in the model collection; the list is
        /// cleared first, so calling this again does not duplicate items.
        /// </summary>
        private void InitList()
        {
            this.List.Clear();
            foreach (var item in this.m_LiaisonTitreFormeListModel.LiaisonTitreFormeModelList)
            {
                var vm = new ItemViewModel(this, item);
                this.AddToListOnly(vm);
            }
        }

        /// <summary>
        /// Deferred LINQ query over List, so it reflects the items present at the time the dialog
        /// enumerates it. Only Mélanges items that have a person form are offered.
        /// </summary>
        private IEnumerable<FormePersonnePhysiqueViewModel> GetExistingFormePersonnePhysiqueViewModelList()
        {
            return this.List.Where(ivm => ivm.Content.Categorie == TitreFormeCategorie.Melanges && ivm.Content.FormePersonnePhysiqueViewModel != null)
                .Select(ivm => ivm.Content.FormePersonnePhysiqueViewModel);
        }

        /// <summary>
        /// Only Exposition items that have a host collectivité form are offered for reuse.
        /// </summary>
        private IEnumerable<FormeCollectiviteViewModel> GetExistingFormeCollectiviteViewModelList()
        {
            return this.List.Where(ivm => ivm.Content.Categorie == TitreFormeCategorie.Exposition && ivm.Content.FormeCollectiviteAccueilViewModel != null)
                .Select(ivm => ivm.Content.FormeCollectiviteAccueilViewModel);
        }

        /// <summary>
        /// A null tuple means the dialog was cancelled and returns false without touching the
        /// model; any other result is applied and returns true.
        /// </summary>
        private static bool HandlePersonnePhysiquePickerResult(LiaisonTitreFormeModel2 liaisonTitreFormeModel2, Tuple<AuteurListData, FormePersonnePhysiqueViewModel> pickerResult)
        {
            if (pickerResult == null)
            {
                return false;
            }
            HandlePersonnePhysiquePickerResult(liaisonTitreFormeModel2, pickerResult.Item1, pickerResult.Item2);
            return true;
        }

        /// <summary>
        /// Exactly one of the two results must be set. An existing author overwrites the id and
        /// name forms and clears any ad hoc form; a new form is attached and the person id is
        /// cleared. Both set, or neither, throws InvalidOperationException.
        /// </summary>
        private static void HandlePersonnePhysiquePickerResult(LiaisonTitreFormeModel2 liaisonTitreFormeModel2, AuteurListData auteurListData, FormePersonnePhysiqueViewModel formePersonnePhysiqueViewModel)
        {
            if (auteurListData != null)
            {
                if (formePersonnePhysiqueViewModel != null)
                {
                    throw new InvalidOperationException();
                }
                // An existing author must have a non-zero id and at least one authority form,
                // because only the first form's normalised and nominal names are copied.
                if (auteurListData.IdPersonne == 0 || auteurListData.FormeAutorite.Count == 0)
                {
                    throw new InvalidOperationException();
                }
                // Clearing the form view model means the link now refers only to the existing
                // person.
                liaisonTitreFormeModel2.FormePersonnePhysiqueViewModel = null;
                liaisonTitreFormeModel2.IdPersonne = auteurListData.IdPersonne;
                liaisonTitreFormeModel2.FormeNormeePersonne = auteurListData.FormeAutorite[0].FormeNormee;
                liaisonTitreFormeModel2.FormeNominalePersonne = auteurListData.FormeAutorite[0].FormeNominale;
            }
            else if (formePersonnePhysiqueViewModel != null)
            {
                // An ad hoc form replaces the person id, so the link no longer points at an
                // existing person.
                liaisonTitreFormeModel2.FormePersonnePhysiqueViewModel = formePersonnePhysiqueViewModel;
                liaisonTitreFormeModel2.IdPersonne = null;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        private static bool HandleCollectivitePickerResult(LiaisonTitreFormeModel2 liaisonTitreFormeModel2, Tuple<AuteurListData, FormeCollectiviteViewModel> pickerResult)
        {
            if (pickerResult == null)
            {
                return false;
            }
            HandleCollectivitePickerResult(liaisonTitreFormeModel2, pickerResult.Item1, pickerResult.Item2);
            return true;
        }

        /// <summary>
        /// Mirrors the person handler for the host collectivité, using IdCollectivite and the first
        /// authority form. Both results set, or neither, throws InvalidOperationException.
        /// </summary>
        private static void HandleCollectivitePickerResult(LiaisonTitreFormeModel2 liaisonTitreFormeModel2, AuteurListData auteurListData, FormeCollectiviteViewModel formeCollectiviteAccueilViewModel)
        {
            if (auteurListData != null)
            {
                if (formeCollectiviteAccueilViewModel != null)
                {
                    throw new InvalidOperationException();
                }
                if (auteurListData.IdCollectivite == 0 || auteurListData.FormeAutorite.Count == 0)
                {
                    throw new InvalidOperationException();
                }
                liaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel = null;
                liaisonTitreFormeModel2.IdCollectiviteAccueil = auteurListData.IdCollectivite;
                liaisonTitreFormeModel2.FormeNormeeCollectiviteAccueil = auteurListData.FormeAutorite[0].FormeNormee;
                liaisonTitreFormeModel2.FormeNominaleCollectiviteAccueil = auteurListData.FormeAutorite[0].FormeNominale;
            }
            else if (formeCollectiviteAccueilViewModel != null)
            {
                liaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel = formeCollectiviteAccueilViewModel;
                liaisonTitreFormeModel2.IdCollectiviteAccueil = null;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Wraps one LiaisonTitreFormeModel2 and exposes commands, date editors and category-based
        /// flags for the view. Edits go through the parent's private gate and helpers, which this
        /// nested class can reach.
        /// </summary>
        public class ItemViewModel : ObservingRankedListItemViewModel<LiaisonTitreFormeListViewModel, LiaisonTitreFormeModel2>
        {
            #region Constructors and Destructors

            public ItemViewModel(LiaisonTitreFormeListViewModel parentViewModel, LiaisonTitreFormeModel2 liaisonTitreFormeModel2)
                : base(parentViewModel, liaisonTitreFormeModel2)
            {
                this.EditCollectiviteAccueilCommand = new DelegateCommand(EditCollectiviteAccueil);
                this.EditPersonnePhysiqueCommand = new DelegateCommand(EditPersonnePhysique);
                // DelegateCommand takes a void method, so the command is bound to
                // EditTitreExpositionDC, which discards the bool that EditTitreExposition returns.
                this.EditTitreExpositionCommand = new DelegateCommand(this.EditTitreExpositionDC);

                // The exhibition title shown is computed once from the current title details;
                // EditTitreExposition recomputes it after each confirmed edit.
                if (liaisonTitreFormeModel2.TitreDetailsModel != null)
                {
                    liaisonTitreFormeModel2.TitreExposition = liaisonTitreFormeModel2.TitreDetailsModel.GetData().TitreNorme();
                }

                // A date editor is created for every item, but only editable ones, Traité items
                // with no existing title form, push changes back to the model. CanEditDate is read
                // once here, so a later change of category or title form does not resubscribe.
                this.Date = new ObvoLioDateViewModel(liaisonTitreFormeModel2.Date, obvolioDate: null);
                if (this.CanEditDate)
                {
                    this.Date.PropertyChanged += Date_PropertyChanged;
                }

                // Start and end dates only get editors when the model value is non-null; Add sets
                // empty strings for new exhibitions so they appear.
                if (liaisonTitreFormeModel2.DateDebut != null)
                {
                    this.DateDebut = new ObvoLioDateViewModel(liaisonTitreFormeModel2.DateDebut, obvolioDate: null);
                    this.DateDebut.PropertyChanged += DateDebut_PropertyChanged;
                }

                if (liaisonTitreFormeModel2.DateFin != null)
                {
                    this.DateFin = new ObvoLioDateViewModel(liaisonTitreFormeModel2.DateFin, obvolioDate: null);
                    this.DateFin.PropertyChanged += DateFin_PropertyChanged;
                }

                // The organiser list editor is created only for an Exposition item with no
                // existing exhibition; otherwise the property stays null. It shares the parent's
                // preview gate.
                if (this.CanEditCollectiviteOrganisatriceList)
                {
                    this.CollectiviteOrganisatriceListViewModel = new CollectiviteOrganisatriceListViewModel(liaisonTitreFormeModel2.CollectiviteOrganisatriceModel2List, this.ParentViewModel.m_PreviewUpdate);
                }
        }

            /// <summary>
            /// Copies the editor's date back into the model on any property change of the editor.
            /// </summary>
            private void Date_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                this.Content.Date = this.Date.Date;
            }

            private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                this.Content.DateDebut = this.DateDebut.Date;
            }

            private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                this.Content.DateFin = this.DateFin.Date;
            }

            /// <summary>
            /// Opens the edit dialog with the current normalised name and the existing form, or a
            /// new empty one if none exists. The bool from the handler is ignored, so a cancelled
            /// dialog leaves the model unchanged.
            /// </summary>
            private void EditPersonnePhysique()
            {
            if (ParentViewModel.m_PreviewUpdate())
            {
                var pickerResult = PersonnePhysiquePickerOrExNihiloEditViewModel.RunEditDialog(this.Content.FormeNormeePersonne, this.Content.FormePersonnePhysiqueViewModel ?? new FormePersonnePhysiqueViewModel(new PersonneFormeData(), null), this.ParentViewModel.GetExistingFormePersonnePhysiqueViewModelList());
                LiaisonTitreFormeListViewModel.HandlePersonnePhysiquePickerResult(this.Content, pickerResult);
            }
        }

            /// <summary>
            /// Same flow as the person edit, for the host collectivité.
            /// </summary>
            private void EditCollectiviteAccueil()
            {
            if (ParentViewModel.m_PreviewUpdate())
            {
                var pickerResult = CollectivitePickerOrExNihiloEditViewModel.RunEditDialog(this.Content.FormeNormeeCollectiviteAccueil, this.Content.FormeCollectiviteAccueilViewModel ?? new FormeCollectiviteViewModel(new CollectiviteFormeData(), null), this.ParentViewModel.GetExistingFormeCollectiviteViewModelList());
                LiaisonTitreFormeListViewModel.HandleCollectivitePickerResult(this.Content, pickerResult);            
                }
            }

            public void EditTitreExpositionDC()
            {
                this.EditTitreExposition();
            }

            /// <summary>
            /// Returns true only when the gate allows the edit and the dialog confirms; the title
            /// is recomputed from the edited details. Add uses a false result to drop the new item.
            /// </summary>
            public bool EditTitreExposition()
            {
                if (ParentViewModel.m_PreviewUpdate())
                {
                    var titreEditViewModel = new TitreDetailsEditViewModel(this.Content.TitreDetailsModel, this.ParentViewModel.m_PreviewUpdate);
                    if (EditDialogViewModel.ExecuteDialog("TitreDetailsEdit", titreEditViewModel, "Edition du titre d'exposition") == true)
                    {
                        this.Content.TitreExposition = this.Content.TitreDetailsModel.GetTitreNorme();
                        return true;
                    }
                }
                return false;
            }

            #endregion Constructors and Destructors

            #region Public Properties

            public ICommand EditCollectiviteAccueilCommand { get; private set; }

            public ICommand EditPersonnePhysiqueCommand { get; private set; }

            public ICommand EditTitreExpositionCommand { get; private set; }

            /// <summary>
            /// The three category flags are mutually exclusive, since each compares the same
            /// Categorie value with a different constant.
            /// </summary>
            public bool IsExposition
            {
                get
                {
                    return this.Content.Categorie == TitreFormeCategorie.Exposition;
                }
            }

            public bool IsTraité
            {
                get
                {
                    return this.Content.Categorie == TitreFormeCategorie.Traite;
                }
            }

            public bool IsMélanges
            {
                get
                {
                    return this.Content.Categorie == TitreFormeCategorie.Melanges;
                }
            }

            public bool IsExistingTitreForme
            {
                get
                {
                    return this.Content.IdTitreForme.HasValue;
                }
            }

            public bool HasCollectiviteAccueil
            {
                get
                {
                    return this.IsExposition;
                }
            }

            /// <summary>
            /// Each CanEdit flag needs its Has flag and no IdTitreForme; fields of an existing
            /// title form are shown read-only.
            /// </summary>
            public bool CanEditCollectiviteAccueil
            {
                get
                {
                    return this.HasCollectiviteAccueil && !this.IsExistingTitreForme;
                }
            }

            public bool HasPersonnePhysique
            {
                get
                {
                    return this.IsMélanges;
                }
            }

            public bool CanEditPersonnePhysique
            {
                get
                {
                    return this.HasPersonnePhysique && !this.IsExistingTitreForme;
                }
            }

            /// <summary>
            /// Every category except Mélanges has a city, so Exposition and Traité items show one.
            /// </summary>
            public bool HasVille
            {
                get
                {
                    return !this.IsMélanges;
                }
            }

            public bool CanEditVille
            {
                get
                {
                    return this.HasVille && !this.IsExistingTitreForme;
                }
            }

            /// <summary>
            /// Only Traité items show the single date; exhibitions use DateDebut and DateFin
            /// instead.
            /// </summary>
            public bool HasDate
            {
                get
                {
                    return this.IsTraité;
                }
            }

            public bool CanEditDate
            {
                get
                {
                    return this.HasDate && !this.IsExistingTitreForme;
                }
            }

            public ObvoLioDateViewModel Date { get; private set; }

            /// <summary>
            /// Tests only whether the nullable flag has a value, so a value of false still counts
            /// as present.
            /// </summary>
            public bool HasCatalogueExposition
            {
                get
                {
                    return this.Content.CatalogueExposition.HasValue;
                }
            }

            public ObvoLioDateViewModel DateDebut { get; private set; }

            public ObvoLioDateViewModel DateFin { get; private set; }

            public bool IsExistingExposition
            {
                get
                {
                    return this.Content.IdExposition.HasValue;
                }
            }

            public CollectiviteOrganisatriceListViewModel CollectiviteOrganisatriceListViewModel { get; private set; }

            /// <summary>
            /// Same condition as CanEditCollectiviteOrganisatriceList: an exhibition is editable
            /// only when it is not linked to an existing one.
            /// </summary>
            public bool CanEditTitreExposition
            {
                get
                {
                    return this.IsExposition && !this.IsExistingExposition;
                }
            }

            public bool CanEditCollectiviteOrganisatriceList
            {
                get
                {
                    return this.IsExposition && !this.IsExistingExposition;
                }
            }

            #endregion Public Properties            
        }
    }
}
