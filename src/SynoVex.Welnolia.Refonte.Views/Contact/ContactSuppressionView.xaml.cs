/*
 * Code-behind that copies the text typed into a PasswordBox onto the view's data context, when
 * that context implements IHavePassword.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Contact
{
    public partial class ContactSuppressionView
    {
        public ContactSuppressionView()
        {
            this.InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                // PasswordBox.Password is not a bindable dependency property, so each change is
                // pushed to the view model by hand; a context without IHavePassword is left
                // untouched.
                IHavePassword passwordHolder = this.DataContext as IHavePassword;
                if (passwordHolder != null)
                {
                    passwordHolder.Password = passwordBox.Password;
                }
            }
        }
    }
}
