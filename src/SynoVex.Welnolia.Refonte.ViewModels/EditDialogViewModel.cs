/*
 * Shows any view model inside a generic edit dialog that supplies the OK command. The content's
 * IDataErrorInfo.Error decides whether OK is enabled, and the same text is shown as ErrorTip.
 * ExecuteDialog and ExecuteDialogEx wrap each showing in the content's IEditableObject calls: they
 * start an edit before the window opens, then commit or cancel it depending on the dialog result.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Ce ViewModel permet d'ajouter les éléments comme le bouton valider/annuler etc
    /// alors que le contenu peut être un formulaire, ou un message.
    /// </summary>
    public class EditDialogViewModel : ViewModelBase
    {
        public ICommand CloseDialogCommand
        {
            get;
            private set;
        }

        public object ViewModel
        {
            get;
            private set;
        }

        private String m_ErrorTip;

        public EditDialogViewModel(object viewModel)
        {
            ViewModel = viewModel;

            // CanClose serves as the can-execute check, so every time the command is re-evaluated,
            // ErrorTip is refreshed too.
            CloseDialogCommand = new DelegateCommand(Close, CanClose);
        }

        private void Close()
        {
            // Ends the dialog with true. This can only run once CanClose has allowed it.
            Resolve<IUIVisualizerService>().EndDialog(this, true);
        }

        private Boolean CanClose()
        {
            // Content without IDataErrorInfo can always close. An empty error is turned into null,
            // so ErrorTip is null exactly when OK is enabled.
            IDataErrorInfo dataErrorInfo = ViewModel as IDataErrorInfo;
            String error = (dataErrorInfo != null) ? dataErrorInfo.Error : null;
            if (String.IsNullOrEmpty(error))
                error = null;
            ErrorTip = error;
            return (ErrorTip == null);
        }

        public String ErrorTip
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
                    base.OnPropertyChanged("ErrorTip");
                }
            }
        }

        /// <summary>
        /// Loops until the edit is settled. Each pass starts an edit, shows the dialog, then
        /// commits on true and cancels on false or null. If the commit throws, the exception is
        /// shown and the dialog opens again after a fresh BeginEdit, so the user can fix the input.
        /// If the cancel throws, the exception is shown and the result is returned. Content that is
        /// not an IEditableObject is shown once, and withScrollViewer picks the window with or
        /// without a scroll viewer.
        /// </summary>
        public static Nullable<Boolean> ExecuteDialog(String savedBoundsName, Object viewModel, String title, Nullable<Double> width = null, Nullable<Double> height = null, Boolean withScrollViewer = true)
        {
            IEditableObject editable = viewModel as IEditableObject;
            Nullable<Boolean> dialogResult;
            do
            {
                if (editable != null)
                    editable.BeginEdit();

                // Dans le XAML ("EditDialogWindow" => ne pas changer) il y a un controle scrollview
                // donc ca fonctionne avec des forms un peu grand
                //
                // Pour ceux qui n'en veulent pas mettre des scrollview il y a "NoScrollEditDialogWindow" qui n'a pas de sv.
                dialogResult = UIVisualizerService.ShowDialog(savedBoundsName, title, (withScrollViewer ? "EditDialogWindow" : "NoScrollEditDialogWindow"), new EditDialogViewModel(viewModel), width, height);

                if (editable != null)
                {
                    try
                    {
                        if (dialogResult == true)
                            editable.EndEdit();
                        else
                            editable.CancelEdit();
                    }
                    catch (Exception exception)
                    {
                        ExceptionDialogViewModel.ShowDialog(exception);
                        if (dialogResult == true)
                            continue;
                    }
                }
                break;
            }
            while (true);
            return dialogResult;
        }

        /// <summary>
        /// The same edit loop as ExecuteDialog, but always in the extendible dialog window and with
        /// no scroll choice.
        /// </summary>
        public static Nullable<Boolean> ExecuteDialogEx(String savedBoundsName, Object viewModel, String title, Nullable<Double> width = null, Nullable<Double> height = null)
        {
            IEditableObject editable = viewModel as IEditableObject;
            Nullable<Boolean> dialogResult;
            do
            {
                if (editable != null)
                    editable.BeginEdit();

                dialogResult = UIVisualizerService.ShowDialog(savedBoundsName, title, "ExtendibleEditDialogWindow", new EditDialogViewModel(viewModel), width, height);

                if (editable != null)
                {
                    try
                    {
                        if (dialogResult == true)
                            editable.EndEdit();
                        else
                            editable.CancelEdit();
                    }
                    catch (Exception exception)
                    {
                        ExceptionDialogViewModel.ShowDialog(exception);
                        if (dialogResult == true)
                            continue;
                    }
                }
                break;
            }
            while (true);
            return dialogResult;
        }
    }
}
