/*
 * Code-behind for a user control that loads its XAML and handles a button click by calling
 * Utils.UpdateFocusedField.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Interaction logic for EnregistrementLinkSearchView.xaml
    /// </summary>
    public partial class EnregistrementLinkSearchView : UserControl
    {
        public EnregistrementLinkSearchView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The click only delegates to Utils.UpdateFocusedField and leaves e.Handled unset, so the
        /// Click event keeps bubbling.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }

    }
}
