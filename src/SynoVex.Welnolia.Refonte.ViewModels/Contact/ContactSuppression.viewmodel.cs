/*
 * Shows a password-confirmed dialog for deleting one contact. Construction starts a background
 * service query for the deletion impact, whose result becomes Text. The delete command is enabled
 * only when a non-blank password is entered, no background work is running, and the raw impact
 * text is empty. Delete runs the service deletion in the background, stores a failed result in
 * m_DeleteError and closes the dialog with true. Execute reads that flag: it returns false on
 * cancel, calls SocieteViewModel.DeleteContact and returns true on success, and otherwise shows an
 * error and reopens a fresh dialog.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
    public class ContactSuppressionViewModel : ViewModelBase, IHavePassword
    {
        private readonly int m_IdContact;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private string m_Text;
        /// <summary>
        /// Set by the deletion callback and read by Execute after the dialog closes, because the
        /// dialog closes with true whether or not the service call succeeded.
        /// </summary>
        private bool m_DeleteError;
        private string m_Password;


        #region Construction

        public ICommand DeleteCommand { get; set; }

        private ContactSuppressionViewModel(int idContact)
        {
            // This placeholder is non-empty, so CanDelete stays false until the impact query
            // replaces it; a non-empty impact text keeps the command disabled as well.
            Text = "Recherche...";
            m_DeleteError = false;
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
            m_IdContact = idContact;
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // The second delegate receives the value returned by the first and routes it through
            // the Text setter, so the binding is notified.
            m_BackgroundProcess.Run(
                () =>
                {
                    using (var service = ServiceFactory.CreateService<ServiceContracts.IContactDomainService>())
                        return service.Proxy.GetContactDeletionImpact(m_IdContact);
                },
                text => { Text = text;});
        }
        #endregion

        /// <summary>
        /// The id is used both as the contact id for the dialog and for
        /// SocieteViewModel.DeleteContact; the loop ends only on cancel or on a successful
        /// deletion.
        /// </summary>
        public static bool Execute(int idMarque)
        {
            while (true)
            {
                var contactSuppressionVM = new ContactSuppressionViewModel(idMarque);

                // GetValueOrDefault turns a null dialog result into false, so closing the window
                // without a result counts as a cancel.
                var result = contactSuppressionVM.ExecuteDialog("ContactSuppression", "PlainDialogWindow", "Suppression d'un contact").GetValueOrDefault();

                if (!result)
                {
                    return false;
                }

                if (result && !contactSuppressionVM.m_DeleteError)
                {
                    SocieteViewModel.DeleteContact(idMarque);
                    return true;
                }
                
                // The next pass creates a new view model, so the password is cleared and the
                // impact query runs again.
                UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Mot de passe incorrect", "Contact non supprimé");
            }
        }

        #region Execution de la commande

        private void Delete()
        {
            m_BackgroundProcess.Run(
                () =>
                {
                    using (var service = ServiceFactory.CreateService<ServiceContracts.IContactDomainService>())
                        return service.Proxy.DeleteContact(m_IdContact, Password);
                },
                (ok) =>
                {
                    // The dialog is ended from the completion callback, so it cannot close before
                    // the service has answered.
                    m_DeleteError = !ok;
                    this.EndDialog(true);
                });
        }

        private bool CanDelete()
        {
            // CanDelete tests the raw field rather than Text, because the Text getter never
            // returns an empty string.
            return !string.IsNullOrWhiteSpace(Password) &&
                !BackgroundProcess.IsRunning &&
                string.IsNullOrEmpty(m_Text);
        }

        #endregion

        #region Bindable properties

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        public string Text
        {
            get
            {
                // A null or empty impact result is shown as "(néant)", so the view never displays
                // a blank line.
                return !string.IsNullOrEmpty(m_Text) ? m_Text : "(néant)";
            }
            set { if (value != m_Text) { m_Text = value; OnPropertyChanged("Text"); } }
        }

        public string Password { get { return m_Password; } set { if (value != m_Password) { m_Password = value; OnPropertyChanged("Password"); } } }
        #endregion
    }
}
