/*
 * Code-behind for a WPF user control that loads its XAML layout and routes a button click to
 * Utils.UpdateFocusedField.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurLinkSearchView.xaml
    /// </summary>
    public partial class AuteurLinkSearchView : UserControl
    {
        public AuteurLinkSearchView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender and event arguments are ignored, since the utility call takes no parameters.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
    }
}
