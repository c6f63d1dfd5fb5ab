/*
 * Asks for a user code and password in a modal dialog and checks that neither is blank. It then
 * logs in on a background worker so the window stays responsive. The worker builds the security
 * info through ServiceFactory, then saves or deletes the stored credentials according to the
 * checkbox. On completion the dialog keeps the security info and closes with true, or shows the
 * error. DoLogin first tries stored credentials silently and falls back to the dialog, then sets
 * the principal from whichever path worked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;

namespace SynoVex.Welnolia.Refonte.UserInterface
{
    public partial class LoginDialog
    {
        public LoginDialog()
        {
            InitializeComponent();

            // The worker comes from the dialog's resources, so FindResource throws if the key is
            // missing.
            m_BackgroundWorker = (BackgroundWorker)FindResource("backgroundWorker");

            Deployement.Text = ServiceFactory.BaseUrl;
        }

        #region Properties

        private SecurityInfo SecurityInfo { get; set; }

        #endregion

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            var userName = UserName.Text;
            var password = Password.Password;

            // Whitespace-only input counts as empty, and nothing is sent until both fields pass.
            if (string.IsNullOrEmpty(userName) || userName.Trim().Length == 0)
            {
                MessageBox.Show("Le code utilisateur est obligatoire");
                return;
            }
            if (string.IsNullOrEmpty(password) || password.Trim().Length == 0)
            {
                MessageBox.Show("Le mot de passe est obligatoire");
                return;
            }

            // Disabling the whole dialog stops a second click from calling RunWorkerAsync while
            // the worker is busy, which would throw.
            IsEnabled = false;
            Progress.Visibility = Visibility.Visible;

            // The values are copied into Params because DoWork runs off the UI thread and must not
            // read the controls.
            m_BackgroundWorker.RunWorkerAsync(new Params
                                                  {
                                                      UserName = userName,
                                                      Password = password,
                                                      SaveLogin = SaveLogin.IsChecked.GetValueOrDefault()
                                                  });
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var parameters = (Params)e.Argument;
            // If this throws, the exception reaches e.Error in the completed handler and the
            // stored credentials are neither saved nor deleted.
            e.Result = ServiceFactory.InitializeCredentials(parameters.UserName, parameters.Password);

            if (parameters.SaveLogin)
            {
                CredentialsManager.SaveCredentials(parameters.UserName, parameters.Password);
            }
            else
            {
                CredentialsManager.DeleteCredentials();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Progress.Visibility = Visibility.Collapsed;
            // The dialog is enabled again on both success and failure.
            IsEnabled = true;

            if (e.Error != null)
            {
                // GetBaseException shows the innermost cause rather than a wrapper's message.
                MessageBox.Show(this, e.Error.GetBaseException().Message);
                UserName.Focus();
            }
            else
            {
                SecurityInfo = (SecurityInfo)e.Result;
                // Setting DialogResult closes the dialog and makes ShowDialog return true.
                DialogResult = true;
            }
        }

        #region Attributes

        private BackgroundWorker m_BackgroundWorker;

        #endregion

        #region Static Methods

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool? DoLogin(FrameworkElement owner)
        {
            var errorWasDisplayed = false;
            // The loop ends only by returning, and each caught exception leads to another pass.
            while (true)
            {
                try
                {
                    string userName;
                    string password;

                    //tryto get the credentials
                    if (!errorWasDisplayed && CredentialsManager.GetCredentials(out userName, out password))
                    {
                        // Stored credentials are tried only until an error has been shown once, so
                        // a failing stored login falls through to the dialog on the next pass.
                        ServiceFactory.SetPrincipal(ServiceFactory.InitializeCredentials(userName, password));

                        return true;
                    }

                    //else ask them thanks to this dialog
                    var loginDialog = new LoginDialog();
                    if (owner is Window)
                    {
                        loginDialog.Owner = (Window)owner;
                    }
                    else
                    {
                        loginDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }

                    var result = loginDialog.ShowDialog();
                    if (result.HasValue && result.Value)
                        ServiceFactory.SetPrincipal(loginDialog.SecurityInfo);

                    // A true result has already set the principal; false means the user closed the
                    // dialog without logging in.
                    return result;
                }
                catch (Exception e)
                {
                    var message = e.GetBaseException().Message;
                    if (owner is Window)
                        MessageBox.Show((Window)owner, message);
                    else
                        MessageBox.Show(message);

                    errorWasDisplayed = true;
                }
            }
        }

        #endregion Static Methods

        #region Params internal nested class

        private class Params
        {
            public string UserName;
            public string Password;
            public bool SaveLogin;
        }

        #endregion Params internal nested class
    }
}
