/*
 * Shows one kind of forms for a subject heading (authority, rejected or parallel, chosen by
 * IdTypeForme) and lets the user add, edit, delete, clone and move them. Reload unpacks the slots
 * and lists of a MatiereFormesData into one flat List of per-category view models, which the
 * factory on FormeViewModel builds. Save writes that List back into the same model, splitting it
 * again by source. Three instances, reached through the parent MatiereFormesViewModel, work
 * together: moving or cloning a form takes it from one instance into another. IsChanged tracks
 * edits since the last Reload, and every editor dialog goes through ShowEditor.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class FormesListViewModel : RankedListViewModel<FormesListViewModel.FormeViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// Wraps one form's data for display and editing, and subclasses per category supply
        /// FormeNormee and FocusMainField. The item commands read back from the owning list, so an
        /// item acts on the list it was created for.
        /// </summary>
        public abstract class FormeViewModel : RankedListItemViewModel<FormesListViewModel>
        {
            /// <summary>
            /// Built once from the model's subdivisions, and its change events keep FormeNormee
            /// current.
            /// </summary>
            private SubdivisionsListViewModel m_Subdivisions;
            public abstract void FocusMainField();
            public ICommand CloseDialogCommand { get; private set; }

            protected FormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel)
                : base(parentViewModel)
            {
                Model = model;
                m_Subdivisions = new SubdivisionsListViewModel(model.Subdivisions, model.IdCategorie);
                // Any property change on the subdivisions raises FormeNormee, because the heading
                // text can end with the subdivisions (see AddSubdivision).
                m_Subdivisions.PropertyChanged += Subdivisions_PropertyChanged;
                // The dialog can be closed with true only while CanClose allows it. The base
                // version returns true, and subclasses can override it to hold the dialog open.
                CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanClose);
            }
            /// <summary>
            /// Picks the subclass from the model's category id. Reload, Add, MoveTo and ClonerForme
            /// all use this factory, so a category must be known here, in the switch in Add and in
            /// the type chain in ClonerForme. An id that matches none of the eight branches gives
            /// null.
            /// </summary>
            public static FormeViewModel CreateFormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel)
            {
                if (model.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne)
                {
                    return new FormePersonneViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdCollectivite)
                {
                    // Only this branch casts, so a model with the collectivity category must
                    // really be a MatiereFormeCollectiviteData, or the cast throws
                    // InvalidCastException.
                    return new FormeCollectiviteViewModel((MatiereFormeCollectiviteData)model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdNomGeographique)
                {
                    return new FormeGeographiqueViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdChronologique)
                {
                    return new FormeChronologiqueViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdNomCommun)
                {
                    return new FormeNomCommunViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdOeuvre)
                {
                    return new FormeOeuvreViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdSerie)
                {
                    return new FormeSerieViewModel(model, parentViewModel);
                }
                if (model.IdCategorie == Constants.Matiere.Categorie.IdGenreForme)
                {
                    return new FormeGenreFormeViewModel(model, parentViewModel);
                }
                return null;
            }


            /// <summary>
            /// The data object is held by reference: the dialog edits it in place, and Save puts
            /// this same instance back into the MatiereFormesData.
            /// </summary>
            public FormeBaseData Model { get; private set; }
            void Subdivisions_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                OnPropertyChanged("FormeNormee");
            }
            public SubdivisionsListViewModel Subdivisions
            {
                get { return m_Subdivisions; }
            }
            public virtual bool CanClose()
            {
                return true;
            }

            /// <summary>
            /// Both labels are looked up again on each read, so they follow the current IdCategorie
            /// and IdSource of the model.
            /// </summary>
            public string Categorie { get { return InstanceData.Instance.Matiere.GetCategorie(Model.IdCategorie); } }
            public string Source { get { return InstanceData.Instance.Global.GetSource(IdSource); } }
            public byte IdSource { get { return Model.IdSource; } }
            public abstract String FormeNormee { get; }
            /// <summary>
            /// Appends each subdivision label after a " -- " separator, in list order. With labels
            /// A and B the builder gets " -- A -- B", and nothing is added when there are no
            /// subdivisions.
            /// </summary>
            protected void AddSubdivision(StringBuilder sb)
            {
                foreach (SubdivisionData subdivision in Model.Subdivisions)
                {
                    sb.Append(" -- ").Append(subdivision.Libelle);
                }
            }
            /// <summary>
            /// Raises no notification of its own, because SignalFormeChange refreshes only
            /// FormeNormee.
            /// </summary>
            public string FormeAuLong
            {
                get { return Model.FormeAuLong; }
            }
            /// <summary>
            /// The editor changes the model in place, so the bound heading has to be refreshed by
            /// hand after an edit, accepted or cancelled.
            /// </summary>
            public void SignalFormeChange()
            {
                OnPropertyChanged("FormeNormee");
            }
            /// <summary>
            /// Each item command is the parent list's DelegateCommand of FormeViewModel, so it
            /// expects the item as its parameter.
            /// </summary>
            public ICommand ConvertToAutoriteCommand
            {
                get
                {
                    return ParentViewModel.ConvertToAutoriteCommand;
                }
            }
            public ICommand ConvertToRejeteeCommand
            {
                get
                {
                    return ParentViewModel.ConvertToRejeteeCommand;
                }
            }
            public ICommand ConvertToParalleleCommand
            {
                get
                {
                    return ParentViewModel.ConvertToParalleleCommand;
                }
            }
            public ICommand ClonerCommand
            {
                get
                {
                    return ParentViewModel.ClonerCommand;
                }
            }
        }
        /// <summary>
        /// The model last given to Reload. It stays null until then, and Save does nothing while it
        /// is null.
        /// </summary>
        private MatiereFormesData m_Model;
        /// <summary>
        /// Set true by add, edit, move and clone, and reset to false by Reload.
        /// </summary>
        private bool m_IsChanged;
        /// <summary>
        /// Owns the three lists; the convert and clone commands reach the sibling lists through it.
        /// </summary>
        public MatiereFormesViewModel ParentViewModel { get; private set; }

        public ICommand ConvertToAutoriteCommand { get; private set; }
        public ICommand ConvertToRejeteeCommand { get; private set; }
        public ICommand ConvertToParalleleCommand { get; private set; }
        public ICommand ClonerCommand { get; private set; }

        /// <summary>
        /// Fixed at construction. It decides which slots of the model Reload reads and Save writes,
        /// and whether the single Welnolia authority rule applies.
        /// </summary>
        public byte IdTypeForme { get; private set; }
        /// <summary>
        /// Under type 1 this is the rule that keeps at most one Welnolia authority form: CanAdd,
        /// CanConvertToAutorite and ClonerForme all check it.
        /// </summary>
        public bool HasWelnoliaFormes
        {
            get
            {
                // Counts forms of any category; only the Welnolia source counts, and ObvoLio or
                // any other source does not.
                return List.Any(f => f.IdSource == Source.Welnolia.GetId());
            }
        }

        public FormesListViewModel(byte idTypeForme, MatiereFormesViewModel parent)
        {
            // The commands are built before the parent is stored, but their can-execute checks
            // read ParentViewModel only when they are evaluated.
            ConvertToAutoriteCommand = new DelegateCommand<FormeViewModel>(ConvertToAutorite, CanConvertToAutorite);
            ConvertToRejeteeCommand = new DelegateCommand<FormeViewModel>(ConvertToRejetee, CanConvertToRejetee);
            ConvertToParalleleCommand = new DelegateCommand<FormeViewModel>(ConvertToParallele, CanConvertToParallele);
            ClonerCommand = new DelegateCommand<FormeViewModel>(ClonerForme, CanCloner);

            ParentViewModel = parent;
            IdTypeForme = idTypeForme;
        }
        /// <summary>
        /// Replaces the model and rebuilds the list from it, which discards any changes not yet
        /// saved.
        /// </summary>
        public void Reload(MatiereFormesData model)
        {
            m_Model = model;
            Reload();
        }
        private void Reload()
        {
            // Because the list is cleared first, a null model gives an empty list. An IdTypeForme
            // that matches none of the three constants also leaves the list empty.
            List.Clear();
            if (m_Model != null)
            { 
                if (IdTypeForme == TypeForme.IdAutorite)
                {
                    // The Welnolia authority form comes first, then the ObvoLio one. Either slot
                    // may be empty, so the list holds zero to two items.
                    if (m_Model.FormeAutoriteWelnolia != null)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(m_Model.FormeAutoriteWelnolia, this));
                    }
                    if (m_Model.FormeAutoriteObvoLio != null)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(m_Model.FormeAutoriteObvoLio, this));
                    }
                }
                if (IdTypeForme == TypeForme.IdRejetee)
                {
                    // ObvoLio forms are loaded before Welnolia forms for rejected and parallel forms.
                    // Save splits them by source again, so the order across sources does not
                    // survive a save.
                    foreach (FormeBaseData forme in m_Model.FormesRejeteesObvoLio)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(forme, this));
                    }
                    foreach (FormeBaseData forme in m_Model.FormesRejeteesWelnolia)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(forme, this));
                    }
                }
                if (IdTypeForme == TypeForme.IdParallele)
                {
                    foreach (FormeBaseData forme in m_Model.FormesParallelesObvoLio)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(forme, this));
                    }
                    foreach (FormeBaseData forme in m_Model.FormesParallelesWelnolia)
                    {
                        List.Add(FormeViewModel.CreateFormeViewModel(forme, this));
                    }
                }
            }
            // After a reload the list matches the model, so it counts as unchanged.
            IsChanged = false;
        }
        /// <summary>
        /// Writes the list's current contents back into m_Model. Each target slot or collection is
        /// emptied first, so a form removed from the list also leaves the model.
        /// </summary>
        public void Save()
        {
            if (m_Model != null)
            {
                if (IdTypeForme == TypeForme.IdAutorite)
                {
                    m_Model.FormeAutoriteWelnolia = null;
                    m_Model.FormeAutoriteObvoLio = null;
                    // If two forms share a source, the later one in the list takes the slot.
                    foreach (FormeViewModel forme in List)
                    {
                        // The authority branch tests for Welnolia and the other two branches test
                        // for OBVOLIO. A form whose source is neither lands in the ObvoLio authority slot
                        // but in the Welnolia rejected or parallel list.
                        if (forme.IdSource == Source.Welnolia.GetId())
                        {
                            m_Model.FormeAutoriteWelnolia = forme.Model;
                        }
                        else
                        {
                            m_Model.FormeAutoriteObvoLio = forme.Model;
                        }
                    }
                }
                if (IdTypeForme == TypeForme.IdRejetee)
                {
                    m_Model.FormesRejeteesObvoLio.Clear();
                    m_Model.FormesRejeteesWelnolia.Clear();
                    foreach (FormeViewModel forme in List)
                    {
                        // Order within each source is kept. For example, the list [W1, O1, W2]
                        // saves ObvoLio [O1] and Welnolia [W1, W2].
                        if (forme.IdSource == Source.ObvoLio.GetId())
                        {
                            m_Model.FormesRejeteesObvoLio.Add(forme.Model);
                        }
                        else
                        {
                            m_Model.FormesRejeteesWelnolia.Add(forme.Model);
                        }
                    }
                }
                if (IdTypeForme == TypeForme.IdParallele)
                {
                    m_Model.FormesParallelesObvoLio.Clear();
                    m_Model.FormesParallelesWelnolia.Clear();
                    foreach (FormeViewModel forme in List)
                    {
                        if (forme.IdSource == Source.ObvoLio.GetId())
                        {
                            m_Model.FormesParallelesObvoLio.Add(forme.Model);
                        }
                        else
                        {
                            m_Model.FormesParallelesWelnolia.Add(forme.Model);
                        }
                    }
                }
            }
        }
        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                // The event is raised only when the value really changes, so repeated sets stay
                // quiet.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }
        /// <summary>
        /// Adding is blocked only for the authority list once it holds a Welnolia form. Rejected
        /// and parallel lists take any number.
        /// </summary>
        public override bool CanAdd
        {
            get
            {
                // Traced: an authority list holding one Welnolia form gives false, and a rejected
                // list gives true whatever it holds.
                return (IdTypeForme != TypeForme.IdAutorite || !HasWelnoliaFormes);
            }
        }
        /// <summary>
        /// New forms are always Welnolia with a null first argument. An unknown category leaves
        /// forme null, and the factory call then throws. The form joins the list only if the dialog
        /// returns true.
        /// </summary>
        protected override void Add()
        {
            // m_Model must already have been set through Reload, because the category is read from
            // it.
            FormeBaseData forme = null;
            switch (m_Model.IdCategorie)
            {
                case Constants.Matiere.Categorie.IdNomPersonne:
                    forme = new MatiereFormePersonneData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdCollectivite:
                    forme = new MatiereFormeCollectiviteData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdNomGeographique:
                    forme = new MatiereFormeGeographiqueData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdChronologique:
                    forme = new MatiereFormeChronologiqueData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdNomCommun:
                    forme = new MatiereFormeNomCommunData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdOeuvre:
                    forme = new MatiereFormeOeuvreData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdSerie:
                    forme = new MatiereFormeSerieData(null, Source.Welnolia.GetId());
                    break;
                case Constants.Matiere.Categorie.IdGenreForme:
                    forme = new MatiereFormeGenreFormeData(null, Source.Welnolia.GetId());
                    break;
            }
            // The factory reads the same category again, so the view model type matches the data
            // type created above.
            FormeViewModel model = FormeViewModel.CreateFormeViewModel(forme, this);

            bool? result = ShowEditor("Ajout", model);
            // A false or null result drops the new form. Nothing had been added to the model, so
            // there is nothing to undo.
            if (result.HasValue && result.Value)
            {
                List.Add(model);
                IsChanged = true;
            }
        }

        /// <summary>
        /// ObvoLio forms come from the outside source and cannot be deleted here. Only a Welnolia form
        /// can be edited.
        /// </summary>
        protected override bool CanDelete(FormeViewModel item)
        {
            if (item == null)
            {
                return false;
            }
            // Any other source, Welnolia included, may be deleted.
            if (item.IdSource == Source.ObvoLio.GetId())
            {
                return false;
            }
            return true;
        }

        protected override bool CanEdit(FormeViewModel item)
        {
            if (item == null)
            {
                return false;
            }
            return item.IdSource == Source.Welnolia.GetId();
        }

        protected override void Edit(FormeViewModel forme)
        {
            bool? result = ShowEditor("Modification", forme);
            forme.SignalFormeChange();
            // Only an accepted dialog marks the list as changed, and a cancelled one leaves
            // IsChanged as it was.
            if (result.HasValue && result.Value)
            {
                IsChanged = true;
            }
        }

        /// <summary>
        /// Moving rebuilds the view model against the target list so that its commands and parent
        /// point there. Both lists are flagged as changed by the move.
        /// </summary>
        private void MoveTo(FormesListViewModel target, FormeViewModel forme)
        {
            // The same data object moves to the other list. Each Save writes only its own slots,
            // so both lists must be saved for the move to reach the model.
            List.Remove(forme);
            target.List.Add(FormeViewModel.CreateFormeViewModel(forme.Model, target));
            IsChanged = true;
            target.IsChanged = true;
        }
        private void ConvertToAutorite(FormeViewModel forme)
        {
            // ParentViewModel supplies the target list, and the can-execute check stops a list
            // from converting into itself.
            MoveTo(ParentViewModel.FormesAutorites, forme);
        }
        private void ConvertToRejetee(FormeViewModel forme)
        {
            MoveTo(ParentViewModel.FormesRejetees, forme);
        }
        private void ConvertToParallele(FormeViewModel forme)
        {
            MoveTo(ParentViewModel.FormesParalleles, forme);
        }
        public bool CanConvertToAutorite(FormeViewModel forme)
        {
            if (forme == null)
            {
                return false;
            }
            // Moving into the authority list keeps the single Welnolia authority rule.
            return forme.IdSource == Source.Welnolia.GetId() && IdTypeForme != TypeForme.IdAutorite && !ParentViewModel.FormesAutorites.HasWelnoliaFormes;
        }
        /// <summary>
        /// Rejected and parallel lists have no count limit, so only the source and the current list
        /// are checked.
        /// </summary>
        public bool CanConvertToRejetee(FormeViewModel forme)
        {
            if (forme == null)
            {
                return false;
            }
            return forme.IdSource == Source.Welnolia.GetId() && IdTypeForme != TypeForme.IdRejetee;
        }
        public bool CanConvertToParallele(FormeViewModel forme)
        {
            if (forme == null)
            {
                return false;
            }
            return forme.IdSource == Source.Welnolia.GetId() && IdTypeForme != TypeForme.IdParallele;
        }

        /// <summary>
        /// Cloning is offered for every item, ObvoLio forms included, because the clone is made
        /// Welnolia.
        /// </summary>
        private bool CanCloner(FormeViewModel forme)
        {
            return true;
        }
        /// <summary>
        /// Cloning copies the form through its typed copy constructor, then clears Id so it is
        /// stored as a new record, and forces Welnolia as source so the clone stays editable. A
        /// model type not handled in the chain leaves clonedModel null, and the next line throws.
        /// </summary>
        private void ClonerForme(FormeViewModel forme)
        {
            FormeBaseData model = forme.Model;
            FormeBaseData clonedModel = null;
            if (model is MatiereFormePersonneData)
            {
                clonedModel = new MatiereFormePersonneData((MatiereFormePersonneData)model);
            }
            else if (model is MatiereFormeCollectiviteData)
            {
                clonedModel = new MatiereFormeCollectiviteData((MatiereFormeCollectiviteData)model);
            }
            else if (model is MatiereFormeGeographiqueData)
            {
                clonedModel = new MatiereFormeGeographiqueData((MatiereFormeGeographiqueData)model);
            }
            else if (model is MatiereFormeChronologiqueData)
            {
                clonedModel = new MatiereFormeChronologiqueData((MatiereFormeChronologiqueData)model);
            }
            else if (model is MatiereFormeNomCommunData)
            {
                clonedModel = new MatiereFormeNomCommunData((MatiereFormeNomCommunData)model);
            }
            else if (model is MatiereFormeGenreFormeData)
            {
                clonedModel = new MatiereFormeGenreFormeData((MatiereFormeGenreFormeData)model);
            }
            else if (model is MatiereFormeOeuvreData)
            {
                clonedModel = new MatiereFormeOeuvreData((MatiereFormeOeuvreData)model);
            }
            else if (model is MatiereFormeSerieData)
            {
                clonedModel = new MatiereFormeSerieData((MatiereFormeSerieData)model);
            }
            clonedModel.Id = null;
            clonedModel.IdSource = Source.Welnolia.GetId();

            FormeViewModel clonedForme;
            // A Welnolia authority form already exists, so the clone goes to the rejected list
            // instead. Its view model is parented there so the dialog and commands use that list.
            if (IdTypeForme == TypeForme.IdAutorite && HasWelnoliaFormes)
            {
                clonedForme = FormeViewModel.CreateFormeViewModel(clonedModel, ParentViewModel.FormesRejetees);
            }
            else
            {
                clonedForme = FormeViewModel.CreateFormeViewModel(clonedModel, this);
            }

            bool? result = ShowEditor("Clonage", clonedForme);
            if (result.HasValue && result.Value)
            {
                // Repeats the test made before the dialog, so the clone joins the list its view
                // model was parented to.
                if (IdTypeForme == TypeForme.IdAutorite && HasWelnoliaFormes)
                {
                    ParentViewModel.FormesRejetees.List.Add(clonedForme);
                }
                else
                {
                    List.Add(clonedForme);
                }
                IsChanged = true;
            }
        }

        /// <summary>
        /// Used by ShowEditor; an IdTypeForme that matches none of the three gives an empty string.
        /// </summary>
        public string EditorTitle
        {
            get
            {
                if (IdTypeForme == TypeForme.IdAutorite)
                {
                    return "Forme autorité";
                }
                if (IdTypeForme == TypeForme.IdRejetee)
                {
                    return "Forme rejetée";
                }
                if (IdTypeForme == TypeForme.IdParallele)
                {
                    return "Forme parallèle";
                }
                return "";
            }
        }

        private bool? ShowEditor(string title, FormeViewModel forme)
        {
            // For example, Add on the rejected list gives "Ajout : Forme rejetée".
            string modalTitle = string.Format("{0} : {1}", title, EditorTitle);
            // Add, Edit and ClonerForme test the returned value, and only true counts as accepted.
            return forme.ExecuteDialog("MatiereForme", "DialogWindow", modalTitle);

        }
        /// <summary>
        /// IDataErrorInfo answers of null report no error, both for the list and for every column.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
