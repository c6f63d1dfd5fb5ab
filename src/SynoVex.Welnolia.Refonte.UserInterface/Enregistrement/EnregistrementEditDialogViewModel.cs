/*
 * Shows an editor for one record inside a dialog and reports whether that record was edited. The
 * static entry point builds the dialog view model, shows it through the visualizer service, then
 * reads the editor's edit flag. The dialog ends in one of two ways: through the close command,
 * which first asks the inner editor to close, or directly when the editor raises a change that
 * creates or finds a group or deletes the record.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
    public class EnregistrementEditDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Affiche la boîte de dialogue de modification de l'enregistrement indiqué.
        /// </summary>
        /// <returns>True si l'enregistrement a été modifié.</returns>
        public static bool EditIsuContenu(int idIsu, bool allowSuppression)
        {
            var vm = new EnregistrementEditDialogViewModel(idIsu, allowSuppression);

            UIVisualizerService.ShowDialog("EnregistrementEditDialog", "Modification d'un enregistrement contenu", "PlainDialogWindow", vm, -1, -1);

            return vm.EnregistrementEditViewModel.HasFicheBeenEdited;
        }

        public EnregistrementEditViewModel EnregistrementEditViewModel { get; private set; }

        public EnregistrementEditDialogViewModel(int idIsu, bool allowSuppression)
        {
            this.CloseDialogCommand = new DelegateCommand(this.Close, this.CanClose);
            this.EnregistrementEditViewModel = new EnregistrementEditViewModel(EntiteReference.NewForEnregistrement(idIsu), allowSuppression);
            // This subscription lets the editor's own events end the dialog without going through
            // the close command.
            this.EnregistrementEditViewModel.FicheChanged += this.EnregistrementEditViewModel_FicheChanged;
        }

        private void EnregistrementEditViewModel_FicheChanged(object sender, EventArgs args = null)
        {
            var extra = args as ExtraInfo;
            // Change events without an ExtraInfo payload leave the dialog open.
            if (extra == null) return;

            switch (extra.Change)
            {
                case ExtraInfo.ChangeType.GroupeCreated:
                case ExtraInfo.ChangeType.GroupeExists:
                case ExtraInfo.ChangeType.IsuDeleted:
                    this.ReallyClose();
                    break;
                default:
                    // Other defined change types keep the dialog open; a value outside the
                    // enumeration throws.
                    if (!Enum.IsDefined(typeof(ExtraInfo.ChangeType), extra.Change))
                    {
                        throw new NotSupportedException();
                    }
                    break;
            }
        }

        public ICommand CloseDialogCommand { get; private set; }

        private bool CanClose()
        {
            return this.EnregistrementEditViewModel.CanClose(false);
        }

        private void Close()
        {
            // The dialog ends only when the editor's Close call returns true.
            if (this.EnregistrementEditViewModel.Close(true))
            {
                this.ReallyClose();
            }
        }

        private void ReallyClose()
        {
            // This skips the editor's close check, so the automatic close paths end the dialog
            // unconditionally.
            Resolve<IUIVisualizerService>().EndDialog(this, true);
        }
    }
}
