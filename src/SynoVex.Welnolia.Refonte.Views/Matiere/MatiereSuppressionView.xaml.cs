/*
 * Code-behind for a WPF user control that copies the text of a password box into its data context
 * on every change.
 */
using SynoVex.Utility.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Logique d'interaction pour MatiereSuppressionView.xaml
    /// </summary>
    public partial class MatiereSuppressionView : UserControl
    {
        public MatiereSuppressionView()
        {
            InitializeComponent();
        }
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox pwBox = sender as PasswordBox;
            if (pwBox != null)
            {
                // WPF cannot data-bind PasswordBox.Password, so the value is copied here by hand;
                // a data context not implementing IHavePassword is silently ignored.
                IHavePassword vm = this.DataContext as IHavePassword;
                if (vm != null)
                    vm.Password = pwBox.Password;
            }
        }

    }
}
