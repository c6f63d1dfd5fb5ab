/*
 * Keeps the editable ranked list of an author's links, each wrapped as an AuteurLienViewModel.
 * Reload rebuilds the rows and keeps the given list as m_Model; ModelAdd and ModelDelete then
 * mirror row changes into it. Adding, editing and cloning open the "AuteurLien" edit dialog. The
 * convert commands copy a link's authority form into one of the parent FormesViewModel's form
 * lists. Only proposition links can be edited, and only non-proposition links can be converted or
 * cloned. Any property change on a row marks the list as changed.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class LiensListViewModel : RankedListViewModel<LiensListViewModel.ItemViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// Null until Reload runs, so ModelAdd and ModelDelete need Reload to have been called
        /// first.
        /// </summary>
        private List<AuteurLien> m_Model;
        private int m_IdAuteur;

        public FormesViewModel ParentViewModel { get; private set; }
        public ICommand ConvertToAutoriteCommand { get; private set; }
        public ICommand ConvertToRejeteeCommand { get; private set; }
        public ICommand ConvertToParalleleCommand { get; private set; }
        public ICommand ClonerCommand { get; private set; }
        public LiensListViewModel(int idAuteur, FormesViewModel parent)
        {
            m_IdAuteur = idAuteur;
            ParentViewModel = parent;
            ConvertToAutoriteCommand = new DelegateCommand<ItemViewModel>(ConvertToAutorite, CanConvertToAutorite);
            ConvertToRejeteeCommand = new DelegateCommand<ItemViewModel>(ConvertToRejetee, CanConvertToRejetee);
            ConvertToParalleleCommand = new DelegateCommand<ItemViewModel>(ConvertToParallele, CanConvertToParallele);
            ClonerCommand = new DelegateCommand<ItemViewModel>(ClonerForme, CanCloner);
        }

        public void Reload(List<AuteurLien> model)
        {
            // The old rows are cleared before m_Model is replaced, so rows and model start in
            // step.
            List.Clear();
            m_Model = model;
            foreach (AuteurLien link in model)
                List.Add(new ItemViewModel(this, new AuteurLienViewModel(link, m_IdAuteur)));
        }

        #region definition de la commande OK : Ajouter
        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }
        protected override void Add()
        {
            // A null link makes the dialog edit a new, empty link.
            AuteurLienViewModel dlg = new AuteurLienViewModel((AuteurLien)null, m_IdAuteur);

            bool? res = EditDialogViewModel.ExecuteDialog("AuteurLien", dlg, "Nouveau lien auteur", 1300, -1, false);
            // A false or null result (cancel) drops the dialog's link, and nothing is added.
            if (res == true)
            {
                // Création de la ligne OK
                ItemViewModel vm = new ItemViewModel(this, dlg);
                // la méthode add de la collection ajoute un élément à la fin de la collection.
                Add(vm);
            }
        }

        /// <summary>
        /// Starts the link dialog from the form's model instead of an empty link.
        /// </summary>
        public void AddViaForme(FormesListViewModel.FormeViewModel forme)
        {
            AuteurLienViewModel dlg = new AuteurLienViewModel(forme.Model, m_IdAuteur);

            bool? res = EditDialogViewModel.ExecuteDialog("AuteurLien", dlg, "Edition du lien auteur", 1300, -1, false);
            if (res == true)
            {
                // Création de la ligne OK
                ItemViewModel vm = new ItemViewModel(this, dlg);
                // la méthode add de la collection ajoute un élément à la fin de la collection.
                Add(vm);
            }
        }
        #endregion

        #region definition de la commande Modifier
        protected override bool CanEdit(ItemViewModel item)
        {
            if (item == null)
                return false;

            // Only proposition links can be edited, which is the opposite of the convert and clone
            // checks.
            return item.Content.IsProposition();
        }
        /// <summary>
        /// The dialog edits the row's own view model in place, so the row list does not change;
        /// SignalChanged still marks the list as modified.
        /// </summary>
        protected override void Edit(ItemViewModel item)
        {
            // on prend le modèle de l'élément en cours
            bool? res = EditDialogViewModel.ExecuteDialog("AuteurLien", item.Content, "Edition du lien auteur", 1300, -1, false);
            if (res == true)
            {
                // edition ok, on signale la modification
                SignalChanged();
            }
        }
        #endregion

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }
        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends the row's link model so the backing list keeps the same order as the rows.
            m_Model.Add(item.Content.Model);
        }

        protected override void ModelDelete(int index)
        {
            // Relies on rows and m_Model sharing the same positions, which Reload and ModelAdd
            // maintain.
            m_Model.RemoveAt(index);
        }


        private void ConvertToAutorite(ItemViewModel forme)
        {
            // The link's authority form is cloned into a new form view model tied to the parent's
            // authority list.
            FormesListViewModel.FormeViewModel vm = FormesListViewModel.FormeViewModel.CloneAndCreateFormeViewModel(forme.Content.Model.FormeAutorite,
                ParentViewModel.FormesAutorites);
            vm.Model.IdSource = 1;
            // Clearing Id keeps the copy from carrying the source form's identifier.
            vm.Model.Id = null;

            ParentViewModel.FormesAutorites.List.Add(vm);
        }

        private void ConvertToRejetee(ItemViewModel forme)
        {
            FormesListViewModel.FormeViewModel vm = FormesListViewModel.FormeViewModel.CloneAndCreateFormeViewModel(forme.Content.Model.FormeAutorite,
                ParentViewModel.FormesRejetees);
            vm.Model.IdSource = 1;
            vm.Model.Id = null;

            ParentViewModel.FormesRejetees.List.Add(vm);
        }

        private void ConvertToParallele(ItemViewModel forme)
        {
            FormesListViewModel.FormeViewModel vm = FormesListViewModel.FormeViewModel.CloneAndCreateFormeViewModel(forme.Content.Model.FormeAutorite,
                ParentViewModel.FormesParalleles);
            vm.Model.IdSource = 1;
            vm.Model.Id = null;

            ParentViewModel.FormesParalleles.List.Add(vm);
        }

        /// <summary>
        /// Unlike the rejected and parallel conversions, this is also refused when the authority
        /// list already has HasWelnoliaFormes set.
        /// </summary>
        public bool CanConvertToAutorite(ItemViewModel forme)
        {
            if (forme == null)
                return false;

            return !forme.Content.IsProposition() && !ParentViewModel.FormesAutorites.HasWelnoliaFormes;
        }
        public bool CanConvertToRejetee(ItemViewModel forme)
        {
            if (forme == null)
                return false;

            return !forme.Content.IsProposition();
        }
        public bool CanConvertToParallele(ItemViewModel forme)
        {
            if (forme == null)
                return false;

            return !forme.Content.IsProposition();
        }

        private bool CanCloner(ItemViewModel forme)
        {
            if (forme == null)
                return false;

            return !forme.Content.IsProposition();
        }

        private void ClonerForme(ItemViewModel forme)
        {
            // Only the cloned model is kept, with no parent list. Unlike the conversions, Id and
            // IdSource are left as copied before the new link dialog opens.
            AuteurLienViewModel dlg = new AuteurLienViewModel(FormesListViewModel.FormeViewModel.CloneAndCreateFormeViewModel(forme.Content.Model.FormeAutorite, null).Model, m_IdAuteur);

            bool? res = EditDialogViewModel.ExecuteDialog("AuteurLien", dlg, "Edition du lien auteur", 1300, -1, false);
            if (res == true)
            {
                // Création de la ligne OK
                ItemViewModel vm = new ItemViewModel(this, dlg);
                // la méthode add de la collection ajoute un élément à la fin de la collection.
                Add(vm);
            }
        }

        #region support de la validation de la window
        /// <summary>
        /// Always empty, and the indexer always returns null, so this list never reports validation
        /// errors.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder error = new StringBuilder();
                return error.ToString();
            }
        }

        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }
        #endregion

        public class ItemViewModel : RankedListItemViewModel<LiensListViewModel, AuteurLienViewModel>
        {
            public ItemViewModel(LiensListViewModel parentViewModel, AuteurLienViewModel item)
                : base(parentViewModel, item)
            {
                // Any property change in the link's view model marks the whole list as changed.
                Content.PropertyChanged += Content_PropertyChanged;
            }

            void Content_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                ParentViewModel.SignalChanged();
            }

            /// <summary>
            /// Rows expose the parent's shared commands so each row's template can bind them with
            /// itself as the parameter.
            /// </summary>
            public ICommand ConvertToAutoriteCommand { get { return ParentViewModel.ConvertToAutoriteCommand; } }
            public ICommand ConvertToRejeteeCommand { get { return ParentViewModel.ConvertToRejeteeCommand; } }
            public ICommand ConvertToParalleleCommand { get { return ParentViewModel.ConvertToParalleleCommand; } }
            public ICommand ClonerCommand { get { return ParentViewModel.ClonerCommand; } }
        }
    }
}
