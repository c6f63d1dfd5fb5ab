/*
 * The whole control is disabled while a background task runs. When an expander opens or closes,
 * the width of its column is reset to automatic, and the button handler only calls
 * Utils.UpdateFocusedField.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Interaction logic for PortefeuilleView.xaml
    /// </summary>
    public partial class PortefeuilleView : UserControl
    {
        public PortefeuilleView()
        {
           
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            this.IsEnabled = !e.BackgroundTask;            
        }

        protected void XamlVentilatorExpander_ExpandedCollapsed(object sender, RoutedEventArgs e)
        {
            // Resetting to Auto lets the column resize to the expander's new content instead of
            // keeping any fixed width it had.
            XamlVentilatorColumn.Width = GridLength.Auto;
        }

    }

}
