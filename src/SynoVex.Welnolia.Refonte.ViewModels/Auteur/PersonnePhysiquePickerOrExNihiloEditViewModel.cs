/*
 * Runs a dialog in which the user supplies a physical person as an author in one of three ways:
 * pick one already in the current list (Existing tab), search stored persons with a picker (Search
 * tab), or fill a form to propose a new one (Proposition tab). RunCreateDialog and RunEditDialog
 * build the instance, choose the starting tab, show the dialog and turn the outcome into a tuple.
 * The tuple is (picked list data, null) when the dialog closes on Search and (null, form) when it
 * closes on Proposition, and the whole result is null when the dialog is not confirmed. Picking an
 * existing entry replaces the form, switches to Proposition and closes, so that choice comes back
 * as a form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    [ViewModelClass(RefViewName = "PersonnePhysique")]
    public class PersonnePhysiquePickerOrExNihiloEditViewModel : ViewModelBase, IEditableObject
    {
        /// <summary>
        /// SelectedTabTag is tested only against these three values; any other value disables
        /// CloseDialogCommand.
        /// </summary>
        const string ExistingTabTag = "Existing";
        const string SearchTabTag = "Search";
        const string PropositionTabTag = "Proposition";

        public static Tuple<AuteurListData, FormePersonnePhysiqueViewModel> RunCreateDialog(IEnumerable<FormePersonnePhysiqueViewModel> existingPersonnePhysiqueList)
        {
            var formePersonnePhysiqueViewModel = new FormePersonnePhysiqueViewModel(new PersonneFormeData(), null);
            var vm = new PersonnePhysiquePickerOrExNihiloEditViewModel("", formePersonnePhysiqueViewModel, existingPersonnePhysiqueList);
            // With no existing persons to offer, the dialog starts on the Search tab.
            if (vm.ExistingPersonnePhysiqueList.Count != 0)
            {
                vm.SelectedTabTag = ExistingTabTag;
            }
            else
            {
                vm.SelectedTabTag = SearchTabTag;
            }

            // Any result other than true, including a cancelled dialog, gives a null result.
            if (vm.ExecuteDialog("PersonnePhysiquePickerOrExNihilo", "DialogWindow", "Sélectionner ou proposer la personne physique") != true)
            {
                return null;
            }
            // This also covers an existing entry picked from the list, because
            // SelectExistingPersonnePhysique switches the tab to Proposition before closing.
            if (vm.SelectedTabTag == PropositionTabTag)
            {
                return Tuple.Create<AuteurListData, FormePersonnePhysiqueViewModel>(null, vm.FormePersonnePhysiqueViewModel);
            }
            // Search outcome: the item checked in the picker, captured by CloseDialog.
            return Tuple.Create<AuteurListData, FormePersonnePhysiqueViewModel>(vm.m_PickedPersonnePhysique, null);
        }

        public static Tuple<AuteurListData, FormePersonnePhysiqueViewModel> RunEditDialog(string formeNormee, FormePersonnePhysiqueViewModel formePersonnePhysiqueViewModel, IEnumerable<FormePersonnePhysiqueViewModel> existingPersonnePhysiqueList)
        {
            if (formeNormee == null) throw new ArgumentNullException("formeNormee");
            if (formePersonnePhysiqueViewModel == null) throw new ArgumentNullException("formePersonnePhysiqueViewModel");

            var vm = new PersonnePhysiquePickerOrExNihiloEditViewModel(formeNormee, formePersonnePhysiqueViewModel, existingPersonnePhysiqueList);
            if (formePersonnePhysiqueViewModel != null)
            {
                // The edit dialog opens on the Proposition tab so the supplied form is shown for
                // editing.
                vm.SelectedTabTag = PropositionTabTag;
            }
            else
            {
                if (vm.ExistingPersonnePhysiqueList.Count != 0)
                {
                    vm.SelectedTabTag = ExistingTabTag;
                }
                else
                {
                    vm.SelectedTabTag = SearchTabTag;
                }
            }

            if (vm.ExecuteDialog("PersonnePhysiquePickerOrExNihilo", "DialogWindow", "Changer ou editer la personne physique") != true)
            {
                return null;
            }
            if (vm.SelectedTabTag == PropositionTabTag)
            {
                return Tuple.Create<AuteurListData, FormePersonnePhysiqueViewModel>(null, vm.FormePersonnePhysiqueViewModel);
            }
            return Tuple.Create<AuteurListData, FormePersonnePhysiqueViewModel>(vm.m_PickedPersonnePhysique, null);
        }

        private PersonnePhysiquePickerOrExNihiloEditViewModel(string formeNormee, FormePersonnePhysiqueViewModel formePersonnePhysiqueViewModel,
            IEnumerable<FormePersonnePhysiqueViewModel> existingPersonnePhysiqueList)
        {
            // The select command must exist before ExistingPersonnePhysiqueList is built, because
            // every tuple in that list holds it.
            SelectExistingPersonnePhysiqueCommand = new DelegateCommand<FormePersonnePhysiqueViewModel>(SelectExistingPersonnePhysique);
            CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);

            FormePersonnePhysiqueViewModel = formePersonnePhysiqueViewModel;
            if (existingPersonnePhysiqueList == null)
            {
                // An empty array rather than null lets the static methods test Count without a
                // null check.
                ExistingPersonnePhysiqueList = new Tuple<ICommand, FormePersonnePhysiqueViewModel>[0];
            }
            else
            {
                // Each row pairs the shared select command with its own form; the command expects
                // a FormePersonnePhysiqueViewModel as its parameter.
                ExistingPersonnePhysiqueList = existingPersonnePhysiqueList.Select(fppvm => Tuple.Create<ICommand, FormePersonnePhysiqueViewModel>(SelectExistingPersonnePhysiqueCommand, fppvm)).ToList();
            }
            var personnePhysiqueQueryViewModel = new PersonnePhysiqueQueryViewModel();
            // The query view-model fixes the category filter to physical person, so the Search tab
            // finds only physical persons.
            PersonnePhysiquePickerViewModel = new AuteurPickerViewModel(null, personnePhysiqueQueryViewModel, true);
            // Opening a link from the search results shows a synthesis popup through
            // OpenLinkCommand.PopupSynthese.
            PersonnePhysiquePickerViewModel.List.OpenLink += OpenLinkCommand.PopupSynthese;
        }

        #region Propriétés

        public FormePersonnePhysiqueViewModel FormePersonnePhysiqueViewModel { get; private set; }

        private string m_SelectedTabTag;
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

        #endregion

        #region ExistingPersonnePhysique picker
        public IList<Tuple<ICommand, FormePersonnePhysiqueViewModel>> ExistingPersonnePhysiqueList { get; private set; }
        public ICommand SelectExistingPersonnePhysiqueCommand { get; private set; }
        #endregion

        #region PersonnePhysique picker
        public AuteurPickerViewModel PersonnePhysiquePickerViewModel { get; private set; }

        /// <summary>
        /// Written only by CloseDialog while the Search tab is active; otherwise it stays null.
        /// </summary>
        AuteurListData m_PickedPersonnePhysique;
        #endregion

        #region CloseDialogCommand

        public ICommand CloseDialogCommand { get; private set; }

        #endregion

        #region Méthodes

        #region IEditableObject Members

        /// <summary>
        /// Edit calls go to whichever form is current, which SelectExistingPersonnePhysique may
        /// have swapped in.
        /// </summary>
        public void BeginEdit()
        {
            this.FormePersonnePhysiqueViewModel.BeginEdit();
        }

        public void CancelEdit()
        {
            this.FormePersonnePhysiqueViewModel.CancelEdit();
        }

        public void EndEdit()
        {
            this.FormePersonnePhysiqueViewModel.EndEdit();
        }

        #endregion

        #region Existing

        private void SelectExistingPersonnePhysique(FormePersonnePhysiqueViewModel formePersonnePhysiqueViewModel)
        {
            // Pending edits on the form being dropped are cancelled first; the chosen existing
            // form is returned as it is, with no edit started on it.
            this.FormePersonnePhysiqueViewModel.CancelEdit();
            this.FormePersonnePhysiqueViewModel = formePersonnePhysiqueViewModel;
            SelectedTabTag = PropositionTabTag;
            CloseDialog();
        }
        #endregion

        #region CloseDialog

        /// <summary>
        /// Search needs a checked item in the picker and Proposition needs a form with no error.
        /// The Existing tab always returns false, because a selection there closes the dialog
        /// directly through SelectExistingPersonnePhysiqueCommand.
        /// </summary>
        private bool CanCloseDialog()
        {
            if (SelectedTabTag == SearchTabTag)
            {
                return PersonnePhysiquePickerViewModel.List.HasChecked;
            }
            else
            {
                if (SelectedTabTag == PropositionTabTag)
                {
                    return String.IsNullOrEmpty(FormePersonnePhysiqueViewModel.Error);
                }
            }
            return false;
        }

        private void CloseDialog()
        {
            // The picker's checked item is captured only for Search; closing on Proposition keeps
            // the form instead.
            if (SelectedTabTag == SearchTabTag)
            {
                var checkedListData = PersonnePhysiquePickerViewModel.List.CheckedListData;
                m_PickedPersonnePhysique = checkedListData;
            }
            this.EndDialog();
        }

        #endregion
        #endregion
    }
}
