using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour ListWithVentilateurView.xaml
    /// </summary>
    public partial class ListWithVentilateurView : UserControl
    {
        public ListWithVentilateurView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One handler serves both Expanded and Collapsed, so the column width is reset to Auto in
        /// either direction.
        /// </summary>
        protected void XamlVentilatorExpander_ExpandedCollapsed(object sender, RoutedEventArgs e)
        {
            // Unlike the Query screen let ventilateur panel width be automatically computed by wpf
            XamlVentilatorColumn.Width = GridLength.Auto;
        }
    }
}
