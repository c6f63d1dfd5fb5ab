/*
 * Code-behind for a WPF user control that loads its XAML layout and copies each PasswordBox change
 * into the DataContext when it implements IHavePassword.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurSuppressionView.xaml
    /// </summary>
    public partial class AuteurSuppressionView : UserControl
    {
        public AuteurSuppressionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be data-bound, so the text
        /// is pushed by hand; nothing happens for other senders or DataContexts.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                IHavePassword viewModel = this.DataContext as IHavePassword;
                if (viewModel != null)
                {
                    viewModel.Password = passwordBox.Password;
                }
            }
        }
    }
}
