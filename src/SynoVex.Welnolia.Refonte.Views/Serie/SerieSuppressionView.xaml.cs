/*
 * Code-behind that copies the password typed into a PasswordBox to the DataContext when the
 * DataContext implements IHavePassword, since PasswordBox.Password cannot be data-bound.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SerieSuppressionView.xaml
    /// </summary>
    public partial class SerieSuppressionView : UserControl
    {
        public SerieSuppressionView()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                // Nothing is copied when the sender is not a PasswordBox or the DataContext does
                // not implement IHavePassword.
                var hasPasswordViewModel = this.DataContext as IHavePassword;
                if (hasPasswordViewModel != null)
                    hasPasswordViewModel.Password = passwordBox.Password;
            }
        }
    }
}
