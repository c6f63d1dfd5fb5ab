/*
 * Code-behind for a window that pushes the password box's text into its data context on every
 * change, when that context implements IHavePassword.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class EnregistrementSuppressionView : Window
    {
        public EnregistrementSuppressionView()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox pb)
            {
                // If the sender is not a PasswordBox or the context lacks IHavePassword, the
                // change is ignored.
                if (DataContext is IHavePassword m)
                {
                    m.Password = pb.Password;
                }
            }
        }
    }
}
