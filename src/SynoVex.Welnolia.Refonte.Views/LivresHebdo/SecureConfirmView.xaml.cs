/*
 * Each time the user edits the password box, its text is copied onto the data context, but only
 * when that context implements IHavePassword.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    /// <summary>
    /// Interaction logic for SecureConfirmView.xaml
    /// </summary>
    public partial class SecureConfirmView : UserControl
    {
        public SecureConfirmView()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                IHavePassword ihasPassw = this.DataContext as IHavePassword;
                if (ihasPassw != null)
                {
                    // This is set by hand because PasswordBox.Password cannot be data-bound; a
                    // context without IHavePassword receives nothing and no error is raised.
                    ihasPassw.Password = passwordBox.Password;
                }
            }
        }
    }
}
