/*
 * Code-behind of a user control that loads its XAML and copies each PasswordBox change into its
 * UtilisateurLineViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    public partial class UtilisateurLineView : UserControl
    {
        public UtilisateurLineView()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any other DataContext, or none, leaves the typed password uncopied.
            if (DataContext is UtilisateurLineViewModel line)
            {
                line.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
