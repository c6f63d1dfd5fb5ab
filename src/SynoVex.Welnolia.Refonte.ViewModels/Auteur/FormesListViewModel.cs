/*
 * Shows one kind of author form (authority, rejected or parallel, chosen by IdTypeForme) as an
 * editable list of rows. The rows sit over an AuteurFormesData that this list shares with its two
 * sibling lists under the same FormesViewModel. Reload splits the model's Welnolia and ObvoLio
 * slots for this type into rows. Save does the reverse, emptying those slots and refilling them by
 * each row's source, so it must run before the parent sends the model. Add, edit and clone open a
 * dialog and change the list only on a true result, while the convert commands move a row's model
 * object into a sibling list reached through the parent. Rows are FormeViewModel subclasses, one
 * per author category, and they expose their list's commands.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;


namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    #region FormesListViewModel
	public class FormesListViewModel : RankedListViewModel<FormesListViewModel.FormeViewModel>, IDataErrorInfo
	{
        /// <summary>
        /// The model shared with the parent's other two lists. It is null until Reload(model) is
        /// called, and Save does nothing while it is null.
        /// </summary>
        private AuteurFormesData m_Model;

        public FormesViewModel ParentViewModel { get; private set; }
		public ICommand ConvertToAutoriteCommand { get; private set; }
		public ICommand ConvertToRejeteeCommand { get; private set; }
		public ICommand ConvertToParalleleCommand { get; private set; }
		public ICommand ConvertToPseudoCommand { get; private set; }
		public ICommand ClonerCommand { get; private set; }
        /// <summary>
        /// Compared with the Global.TypeForme ids to choose which model slots Reload and Save touch
        /// and which convert commands are offered. A value matching none of the three gives an
        /// empty list and an empty editor title.
        /// </summary>
        public byte IdTypeForme { get; private set; }

        public bool HasWelnoliaFormes
        {
            // Evaluated over the current rows on every read, so it follows adds, removes and
            // conversions without a cached flag.
            get { return List.Any(f => f.IdSource == Global.Source.Welnolia.GetId()); }
        }

        public FormesListViewModel(byte idTypeForme, FormesViewModel parent)
		{
            // Each command takes the row as its parameter. Rows expose these same instances
            // through their own properties, so a row template can bind to them.
            ConvertToAutoriteCommand = new DelegateCommand<FormeViewModel>(ConvertToAutorite, CanConvertToAutorite, false);
            ConvertToRejeteeCommand = new DelegateCommand<FormeViewModel>(ConvertToRejetee, CanConvertToRejetee, false);
            ConvertToParalleleCommand = new DelegateCommand<FormeViewModel>(ConvertToParallele, CanConvertToParallele, false);
            ConvertToPseudoCommand = new DelegateCommand<FormeViewModel>(ConvertToPseudo, CanConvertToPseudo, false);
            ClonerCommand = new DelegateCommand<FormeViewModel>(ClonerForme, CanCloner, false);
		    ParentViewModel = parent;
            IdTypeForme = idTypeForme;
        }

        /// <summary>
        /// The parent calls this after each fetch and hands the same model object to all three
        /// lists; each list reads only its own type's slots.
        /// </summary>
        public void Reload(AuteurFormesData model)
        {
            m_Model = model;
            Reload();
        }

        /// <summary>
        /// Rebuilds the rows from the model. Order matters for display: the Welnolia authority
        /// comes before the ObvoLio one, while ObvoLio rejected and parallel forms come before the Welnolia
        /// ones. A null model leaves the list empty.
        /// </summary>
        private void Reload()
        {
            List.Clear();
            if (m_Model != null)
            {
                if (IdTypeForme == Global.TypeForme.IdAutorite)
                {
                    if (m_Model.FormeAutoriteWelnolia != null)
                        List.Add(FormeViewModel.CreateFormeViewModel(m_Model.FormeAutoriteWelnolia, this));
                    if (m_Model.FormeAutoriteObvoLio != null)
                        List.Add(FormeViewModel.CreateFormeViewModel(m_Model.FormeAutoriteObvoLio, this));
                }
                if (IdTypeForme == Global.TypeForme.IdRejetee)
                {
                    foreach (FormeBaseData formeRejetee in m_Model.FormesRejeteesObvoLio)
                        List.Add(FormeViewModel.CreateFormeViewModel(formeRejetee, this));
                    foreach (FormeBaseData formeRejetee in m_Model.FormesRejeteesWelnolia)
                        List.Add(FormeViewModel.CreateFormeViewModel(formeRejetee, this));
                }
                if (IdTypeForme == Global.TypeForme.IdParallele)
                {
                    foreach (FormeBaseData formeParallele in m_Model.FormesParallelesObvoLio)
                        List.Add(FormeViewModel.CreateFormeViewModel(formeParallele, this));
                    foreach (FormeBaseData formeParallele in m_Model.FormesParallelesWelnolia)
                        List.Add(FormeViewModel.CreateFormeViewModel(formeParallele, this));
                }
            }
            // Rebuilding the rows is not a user edit, so the flag is reset after the rows have
            // been added.
            IsChanged = false;
        }

		public void Save()
		{
            if (m_Model != null)
            {
                if (IdTypeForme == Global.TypeForme.IdAutorite)
                {
                    // Both slots are cleared first, so an empty list saves no authority at all.
                    // For rows [Welnolia W, ObvoLio O] the loop sets Welnolia to W and ObvoLio to
                    // O; if two rows shared a source, the later one would be the one kept.
                    m_Model.FormeAutoriteWelnolia = null;
                    m_Model.FormeAutoriteObvoLio = null;
                    foreach (FormeViewModel forme in List)
                    {
                        // Any row whose source is not Welnolia ends up in the ObvoLio slot.
                        if (forme.IdSource == Global.Source.Welnolia.GetId())
                            m_Model.FormeAutoriteWelnolia = forme.Model;
                        else
                            m_Model.FormeAutoriteObvoLio = forme.Model;
                    }
                }
                if (IdTypeForme == Global.TypeForme.IdRejetee)
                {
                    // The rejected and parallel branches test for ObvoLio instead, so any source other
                    // than ObvoLio goes to the Welnolia lists.
                    m_Model.FormesRejeteesObvoLio.Clear();
                    m_Model.FormesRejeteesWelnolia.Clear();

                    foreach (FormeViewModel forme in List)
                    {
                        if (forme.IdSource == Global.Source.ObvoLio.GetId())
                            m_Model.FormesRejeteesObvoLio.Add(forme.Model);
                        else
                            m_Model.FormesRejeteesWelnolia.Add(forme.Model);
                    }
                }
                if (IdTypeForme == Global.TypeForme.IdParallele)
                {
                    // As with rejected forms, the lists are emptied and refilled in row order, so
                    // row order becomes model order. A row moved to another list is left out here
                    // and gets written by that list's Save.
                    m_Model.FormesParallelesObvoLio.Clear();
                    m_Model.FormesParallelesWelnolia.Clear();
                    foreach (FormeViewModel forme in List)
                    {
                        if (forme.IdSource == Global.Source.ObvoLio.GetId())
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

		private void Formes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
		    OnPropertyChanged("Formes");
            IsChanged = true;
        }

        private bool m_IsChanged;
        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                // The notification fires only on a real change, so setting the same value again
                // raises nothing.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }

        /// <summary>
        /// Only one Welnolia authority form is allowed, so adding is blocked on the authority list
        /// once it has one.
        /// </summary>
        public override bool CanAdd
        {
            get { return !((IdTypeForme == Global.TypeForme.IdAutorite) && HasWelnoliaFormes); }
        }

        /// <summary>
        /// New forms always take the Welnolia source and no id. If the category is none of the
        /// three, formeModel stays null and CreateFormeViewModel reads its category, so it fails.
        /// </summary>
        protected override void Add()
        {
            FormeBaseData formeModel = null;
            switch (m_Model.IdCategorie)
            {
                case Constants.Auteur.Categorie.IdPersonnePhysique:
                    formeModel = new PersonneFormeData(null, Global.Source.Welnolia.GetId());
                    break;
                case Constants.Auteur.Categorie.IdCollectivite:
                    formeModel = new CollectiviteFormeData(null, Global.Source.Welnolia.GetId());
                    break;
                case Constants.Auteur.Categorie.IdCongres:
                    formeModel = new CongresFormeData(null, Global.Source.Welnolia.GetId());
                    break;
            }
            FormeViewModel forme = FormeViewModel.CreateFormeViewModel(formeModel, this);

            // The row is built before the dialog but added only on a true result; a false or null
            // result discards it.
            bool? result = ShowEditor("Ajout", forme);
            if (result.HasValue && result.Value)
            {
                List.Add(forme);
                IsChanged = true;
            }
        }

        /// <summary>
        /// ObvoLio forms cannot be deleted here. A Welnolia form, or a form from any other source, can.
        /// </summary>
        protected override bool CanDelete(FormeViewModel item)
        {
            if (item == null)
                return false;
            if (item.IdSource == Global.Source.ObvoLio.GetId())
                return false;
            return true;
        }

        /// <summary>
        /// Only Welnolia forms can be edited.
        /// </summary>
        protected override bool CanEdit(FormeViewModel item)
        {
            if (item == null)
                return false;
            return (item.IdSource == Global.Source.Welnolia.GetId());
        }

        protected override void Edit(FormeViewModel forme)
        {
            bool? result = ShowEditor("Modification", forme);
            // Refreshes the displayed FormeNormee after the dialog has changed the model in
            // place, or a cancel has restored it.
            forme.SignalFormeChange();
            if (result.HasValue && result.Value)
            {
                IsChanged = true;
            }
        }

	    private void ConvertToAutorite(FormeViewModel forme)
	    {
	        // The row is dropped and a new row is built around the same model object, parented to
	        // the target list, so edits already made to the model travel with it. Nothing is
	        // stored until the parent saves, when each list's Save writes its rows into its own
	        // slots.
	        List.Remove(forme);
            ParentViewModel.FormesAutorites.List.Add(FormeViewModel.CreateFormeViewModel(forme.Model, ParentViewModel.FormesAutorites));
	    }

	    private void ConvertToRejetee(FormeViewModel forme)
	    {
	        List.Remove(forme);
            ParentViewModel.FormesRejetees.List.Add(FormeViewModel.CreateFormeViewModel(forme.Model, ParentViewModel.FormesRejetees));
	    }

	    private void ConvertToParallele(FormeViewModel forme)
	    {
	        List.Remove(forme);
            ParentViewModel.FormesParalleles.List.Add(FormeViewModel.CreateFormeViewModel(forme.Model, ParentViewModel.FormesParalleles));
	    }

	    private void ConvertToPseudo(FormeViewModel forme)
	    {
	        // The row stays in this list; the links list builds a link from it.
	        ParentViewModel.Liens.AddViaForme(forme);
	    }

        public bool CanConvertToAutorite(FormeViewModel forme)
		{
			if (forme == null)
				return false;
		    // A Welnolia form can go to the authority list only from another list, and only while
		    // that list has no Welnolia form yet. This keeps the limit of one Welnolia authority.
		    return (forme.IdSource == Global.Source.Welnolia.GetId() && IdTypeForme != Global.TypeForme.IdAutorite && !ParentViewModel.FormesAutorites.HasWelnoliaFormes);
		}

        public bool CanConvertToRejetee(FormeViewModel forme)
		{
			if (forme == null)
				return false;
            // A Welnolia row in the authority or parallel list can move to rejected. ObvoLio rows
            // cannot move, and a row is not offered a move to the list it is already in.
            return (forme.IdSource == Global.Source.Welnolia.GetId() && IdTypeForme != Global.TypeForme.IdRejetee);
		}

        public bool CanConvertToParallele(FormeViewModel forme)
		{
			if (forme == null)
				return false;
            // Same rule for the parallel list: the row must be Welnolia and come from another
            // list.
            return (forme.IdSource == Global.Source.Welnolia.GetId() && IdTypeForme != Global.TypeForme.IdParallele);
		}

	    public bool CanConvertToPseudo(FormeViewModel forme)
	    {
	        if (forme == null)
	            return false;
	        // Any non-null row qualifies, whatever its source or list.
	        return true;
	    }

        private bool CanCloner(FormeViewModel forme)
        {
            // Cloning is offered for every row, ObvoLio ones included, since the copy becomes a
            // Welnolia form.
            return true;
        }

        /// <summary>
        /// Copies the model by category with a copy constructor, then drops the id and makes the
        /// copy a Welnolia form so it saves as a new record. A model of another type leaves
        /// formeModel null, and the assignment after it then fails.
        /// </summary>
        private void ClonerForme(FormeViewModel forme)
        {
            FormeBaseData model = forme.Model;
            FormeBaseData formeModel = null;
            if (model is PersonneFormeData)
                formeModel = new PersonneFormeData((PersonneFormeData) model);
            else if (model is CollectiviteFormeData)
                formeModel = new CollectiviteFormeData((CollectiviteFormeData) model);
            else if (model is CongresFormeData)
                formeModel = new CongresFormeData((CongresFormeData) model);
            formeModel.Id = null;
            formeModel.IdSource = Global.Source.Welnolia.GetId();
            // The clone's parent list decides which list it belongs to. When this is the authority
            // list and it already holds a Welnolia form, the copy is parented to the rejected list
            // and later added there, so the limit of one Welnolia authority holds.
            FormeViewModel clone;

            //Dans le cas d'une forme autorité participative, on ne peut pas dupliquer l'autorité
            if (IdTypeForme == Global.TypeForme.IdAutorite && HasWelnoliaFormes)
                clone = FormeViewModel.CreateFormeViewModel(formeModel, ParentViewModel.FormesRejetees);
            else
                clone = FormeViewModel.CreateFormeViewModel(formeModel, this);

            bool? result = ShowEditor("Clonage", clone);
            if (result.HasValue && result.Value)
            {
                // The same test as above is made again after the dialog; HasWelnoliaFormes has not
                // changed between the two.
                if (IdTypeForme == Global.TypeForme.IdAutorite && HasWelnoliaFormes)
                    ParentViewModel.FormesRejetees.List.Add(clone);
                else
                    List.Add(clone);
                IsChanged = true;
            }
        }

		#region Edit

        public string EditorTitle
        {
            get
            {
                //"Forme autorité", "Forme rejetée" ou "Forme parallèle"
                if (IdTypeForme == Global.TypeForme.IdAutorite)
                    return "Forme autorité";
                if (IdTypeForme == Global.TypeForme.IdRejetee)
                    return "Forme rejetée";
                if (IdTypeForme == Global.TypeForme.IdParallele)
                    return "Forme parallèle";
                return "";
            }
        }

        private bool? ShowEditor(string title, FormeViewModel forme)
        {
            // For example, Add on the rejected list gives the title "Ajout : Forme rejetée".
            string titre = string.Format("{0} : {1}", title, EditorTitle);
            // The dialog result is true when the user confirms. Callers treat false and null
            // alike.
            return forme.ExecuteDialog("AuteurForme", "DialogWindow", titre);
        }
		#endregion

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
        public string Error
		{
			// No validation is done at list level. The required authority form is checked by the
			// parent's indexer.
			get { return null; }
		}

		/// <summary>
		/// Returns the error message for the property with the given name.
		/// </summary>
		/// <param name="columnName">Property name</param>
		/// <returns>Error message</returns>
        public string this[string columnName]
		{
			get { return null; }
		}

        #region FormesListItemViewModel
        /// <summary>
        /// Base for one row. CreateFormeViewModel picks the subclass from the model's author
        /// category, and each subclass supplies the displayed normalized and nominal forms and the
        /// focus handling for the editor dialog.
        /// </summary>
        public abstract class FormeViewModel : RankedListItemViewModel<FormesListViewModel>
        {
            public abstract string FormeNormee { get; }

            public abstract string FormeNominale { get; }

            public abstract void FocusMainField();

            public ICommand CloseDialogCommand { get; private set; }

            protected FormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel)
                : base(parentViewModel)
            {
                Model = model;
                // Confirming ends the dialog with true, which is what Add, Edit and Clone test
                // before changing the list. CanClose is virtual, so a subclass can hold the dialog
                // open.
                CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanClose);
            }

            public static FormeViewModel CreateFormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel)
            {
                // The category decides the cast, so a model whose type does not match its category
                // throws InvalidCastException. An unknown category returns null, and a null model
                // throws on reading its category.
                switch (model.IdCategorie)
                {
                    case Constants.Auteur.Categorie.IdPersonnePhysique:
                        return new FormePersonnePhysiqueViewModel((PersonneFormeData) model, parentViewModel);
                    case Constants.Auteur.Categorie.IdCollectivite:
                        return new FormeCollectiviteViewModel((CollectiviteFormeData) model, parentViewModel);
                    case Constants.Auteur.Categorie.IdCongres:
                        return new FormeCongresViewModel((CongresFormeData) model, parentViewModel);
                }
                return null;
            }

            /// <summary>
            /// Unlike CreateFormeViewModel, this wraps a new object built by the category's copy
            /// constructor, not the passed model itself.
            /// </summary>
            public static FormeViewModel CloneAndCreateFormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel)
            {
                switch (model.IdCategorie)
                {
                    case Constants.Auteur.Categorie.IdPersonnePhysique:
                        return new FormePersonnePhysiqueViewModel(new PersonneFormeData((PersonneFormeData)model), parentViewModel);
                    case Constants.Auteur.Categorie.IdCollectivite:
                        return new FormeCollectiviteViewModel(new CollectiviteFormeData((CollectiviteFormeData)model), parentViewModel);
                    case Constants.Auteur.Categorie.IdCongres:
                        return new FormeCongresViewModel(new CongresFormeData((CongresFormeData)model), parentViewModel);
                }
                return null;
            }

            public FormeBaseData Model { get; private set; }

            public virtual bool CanClose()
            {
                return true;
            }

            public string Categorie
            {
                // Resolved through the shared InstanceData lookups on each read. Source does the
                // same with IdSource.
                get { return InstanceData.Instance.Auteur.GetCategorie(Model.IdCategorie); }
            }

            public string Source
            {
                get { return InstanceData.Instance.Global.GetSource(IdSource); }
            }

            public byte IdSource
            {
                get { return Model.IdSource; }
            }

            public string FormeAuLong
            {
                get { return Model.FormeAuLong; }
            }

            /// <summary>
            /// Only FormeNormee is announced again; bindings to other properties are not refreshed
            /// by this call.
            /// </summary>
            public void SignalFormeChange()
            {
                OnPropertyChanged("FormeNormee");
            }

            public ICommand ConvertToAutoriteCommand
            {
                // Taken from the parent list, so all rows of one list share the same command
                // instances.
                get { return ParentViewModel.ConvertToAutoriteCommand; }
            }

            public ICommand ConvertToRejeteeCommand
            {
                get { return ParentViewModel.ConvertToRejeteeCommand; }
            }

            public ICommand ConvertToParalleleCommand
            {
                get { return ParentViewModel.ConvertToParalleleCommand; }
            }

            public ICommand ConvertToPseudoCommand
            {
                get { return ParentViewModel.ConvertToPseudoCommand; }
            }

            public ICommand ClonerCommand
            {
                get { return ParentViewModel.ClonerCommand; }
            }
        }
        #endregion
	}
    #endregion
}
