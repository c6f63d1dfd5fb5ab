using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	/// <summary>
	/// ViewMode un dialog de recherche d'une Collectivite parmi la list des collectivites existante ou pour proposer un nouveau.
	/// </summary>
	/// <remarks>
	/// Il faut utiliser RunCreateDialog ou RunEditDialog
	/// </remarks>
	public class CollectivitePickerOrExNihiloEditViewModel : ViewModelBase, IEditableObject
	{
		/// <summary>
		/// Lance un dialog de recherche/creation.
		/// </summary>
		/// <param name="existingCollectiviteList"></param>
		/// <returns>si pas de resultat null sinon
		/// pair(AuteurListData,null) si une collectivite existante choisi
		/// pair(null,FormeCollectiviteViewModel) si demande de creation d'une collectivite a partir de sa forme
		/// </returns>
		public static Tuple<AuteurListData, FormeCollectiviteViewModel> RunCreateDialog(IEnumerable<FormeCollectiviteViewModel> existingCollectiviteList)
		{
            // A blank form is made up front so the Proposition tab always has something to edit.
            FormeCollectiviteViewModel formeCollectiviteViewModel = new FormeCollectiviteViewModel(new CollectiviteFormeData());
            CollectivitePickerOrExNihiloEditViewModel viewModel = new CollectivitePickerOrExNihiloEditViewModel("", formeCollectiviteViewModel, existingCollectiviteList);

            // With existing collectivites the dialog opens on them, otherwise on the search tab.
            if (viewModel.ExistingCollectiviteList.Count != 0)
            {
                viewModel.SelectedTabTag = "Existing";
            }
            else
            {
                viewModel.SelectedTabTag = "Search";
            }
            // A closed or cancelled dialog gives null or false, both treated as no result.
            if (!viewModel.ExecuteDialog("CollectivitePickerOrExNihilo", "DialogWindow", "Sélectionner ou proposer la collectivite").GetValueOrDefault())
				return null;
			// Proposition is also the tab set when an existing collectivite is picked, so that
			// choice comes back as its form view model, not as AuteurListData.
			if (viewModel.SelectedTabTag == "Proposition")
			{
				return Tuple.Create((AuteurListData)null, viewModel.FormeCollectiviteViewModel);
			}

			// Reached from the Search tab; m_PickedCollectivite stays null if CloseDialog returned
			// early.
			return Tuple.Create(viewModel.m_PickedCollectivite, (FormeCollectiviteViewModel)null);
		}

		/// <summary>
		/// Lance un dialog de recherche/creation.
		/// </summary>
		/// <param name="formeNormee"></param>
		/// <param name="formeCollectiviteViewModel"></param>
		/// <param name="existingCollectiviteList"></param>
		/// <returns>>si pas de resultat null sinon
		/// pair(AuteurListData,null) si une collectivite existante choisi
		/// pair(null,FormeCollectiviteViewModel) si demande de creation d'une collectivite a partir de sa forme
		/// </returns>
		public static Tuple<AuteurListData, FormeCollectiviteViewModel> RunEditDialog(string formeNormee, FormeCollectiviteViewModel formeCollectiviteViewModel, IEnumerable<FormeCollectiviteViewModel> existingCollectiviteList)
		{
			if (formeNormee == null)
				throw new ArgumentNullException("formeNormee");
			if (formeCollectiviteViewModel == null)
				throw new ArgumentNullException("formeCollectiviteViewModel");

			var viewModel = new CollectivitePickerOrExNihiloEditViewModel(formeNormee, formeCollectiviteViewModel, existingCollectiviteList);
			// Always true after the null check above, so the edit dialog always opens on
			// Proposition.
			if (formeCollectiviteViewModel != null)
			{
				viewModel.SelectedTabTag = "Proposition";
			}
			else if (viewModel.ExistingCollectiviteList.Count != 0)
			{
				viewModel.SelectedTabTag = "Existing";
			}
			else
			{
				viewModel.SelectedTabTag = "Search";
			}
			if (!viewModel.ExecuteDialog("CollectivitePickerOrExNihilo", "DialogWindow", "Changer ou editer la collectivite").GetValueOrDefault())
				return null;
			if (viewModel.SelectedTabTag == "Proposition")
			{
				return Tuple.Create((AuteurListData)null, viewModel.FormeCollectiviteViewModel);
			}

			return Tuple.Create(viewModel.m_PickedCollectivite, (FormeCollectiviteViewModel)null);
		}
		private const string ExistingTabTag = "Existing";
		private const string SearchTabTag = "Search";
		private const string PropositionTabTag = "Proposition";

        private CollectivitePickerOrExNihiloEditViewModel(string formeNormee, FormeCollectiviteViewModel formeCollectiviteViewModel, IEnumerable<FormeCollectiviteViewModel> existingCollectiviteList)
		{
			SelectExistingCollectiviteCommand = new DelegateCommand<FormeCollectiviteViewModel>(SelectExistingCollectivite);
			CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);
            FormeCollectiviteViewModel = formeCollectiviteViewModel;
			if (existingCollectiviteList == null)
            {
                // An empty array keeps Count usable without null checks.
                ExistingCollectiviteList = new Tuple<ICommand, FormeCollectiviteViewModel>[] { };
            }
            else
            {
                // Each entry pairs the shared select command with its form so the view can bind
                // both per row.
                ExistingCollectiviteList = existingCollectiviteList.Select(fppvm => Tuple.Create(SelectExistingCollectiviteCommand, fppvm)).ToList();
            }
            CollectivitePickerViewModel = new AuteurPickerViewModel(null, new CollectiviteQueryViewModel(), true);
			// Lets links in the search results open a synthesis popup.
			CollectivitePickerViewModel.List.OpenLink += OpenLinkCommand.PopupSynthese;
		}

		/// <summary>
		/// Gets the collectivite forme view model.
		/// </summary>
        public FormeCollectiviteViewModel FormeCollectiviteViewModel { get; private set; }

		private string m_SelectedTabTag;

		/// <summary>
		/// Gets or sets the selected tab tag.
		/// </summary>
		/// <value>The selected tab tag.</value>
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
				}
            }
		}

		/// <summary>
		/// Gets the existing collectivite list.
		/// </summary>
        public IList<Tuple<ICommand, FormeCollectiviteViewModel>> ExistingCollectiviteList { get; private set; }

		/// <summary>
		/// Gets the select existing collectivite command.
		/// </summary>
        public ICommand SelectExistingCollectiviteCommand { get; private set; }

		/// <summary>
		/// Gets the collectivite picker view model.
		/// </summary>
        public AuteurPickerViewModel CollectivitePickerViewModel { get; private set; }

        /// <summary>
        /// Ajoute un delegate a la fermeture du dialog
        /// </summary>
        public ICommand CloseDialogCommand { get; private set; }

		/// <inheritdoc />
		public void BeginEdit()
		{
			FormeCollectiviteViewModel.BeginEdit();
		}

		/// <inheritdoc />
		public void CancelEdit()
		{
			FormeCollectiviteViewModel.CancelEdit();
		}

		/// <inheritdoc />
		public void EndEdit()
		{
			FormeCollectiviteViewModel.EndEdit();
		}

        private void SelectExistingCollectivite(FormeCollectiviteViewModel formeCollectiviteViewModel)
        {
            // The form being edited is rolled back before it is replaced by the chosen existing
            // one.
            FormeCollectiviteViewModel.CancelEdit();
            FormeCollectiviteViewModel = formeCollectiviteViewModel;
            // Switched to Proposition so the run methods return this form as the result.
            this.SelectedTabTag = "Proposition";
            CloseDialog();
        }

		private bool CanCloseDialog()
		{
			// On Proposition the dialog may close only when the form has no error, i.e. a libelle
			// is set.
			if (SelectedTabTag == "Proposition")
			{
				return string.IsNullOrEmpty(FormeCollectiviteViewModel.Error);
			}
			if (SelectedTabTag == "Search")
			{
				return CollectivitePickerViewModel.List.HasChecked;
			}
			// The Existing tab never enables the close command; rows close through
			// SelectExistingCollectivite instead.
			return false;
		}

		private void CloseDialog()
		{
			if (SelectedTabTag == "Search")
			{
				var selected = CollectivitePickerViewModel.List.CheckedListData;
				// A checked entry without any authority form is ignored and the dialog stays open.
				if (selected == null || selected.FormeAutorite.Count == 0)
					return;
				m_PickedCollectivite = selected;
			}
			this.EndDialog();
		}

		private AuteurListData m_PickedCollectivite;
	}
}
