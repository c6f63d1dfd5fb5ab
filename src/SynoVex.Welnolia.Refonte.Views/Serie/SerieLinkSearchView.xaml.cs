/*
 * Code-behind for a search view whose only behaviour is a button click handler that calls the
 * shared Utils.UpdateFocusedField helper.
 */
using System.Windows.Controls;
using System.Windows;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>Interaction logic for SerieLinkSearchView.xaml</summary>
    public partial class SerieLinkSearchView : UserControl
    {
        public SerieLinkSearchView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to a button in the XAML; it ignores its sender and event arguments.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
    }
}
