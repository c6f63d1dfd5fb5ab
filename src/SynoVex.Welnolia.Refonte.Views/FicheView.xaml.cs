using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour FicheView.xaml
    /// </summary>
    public partial class FicheView : UserControl
    {
        public FicheView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expanded and Collapsed share this handler, so every line here runs on both transitions.
        /// </summary>
        private void ApercuExpanderChanged(object sender, RoutedEventArgs e)
        {
            // Unlike the Query screen let apercu panel width be automatically computed by wpf
            // So that we do not have to reimplement some behaviour eg. re-width syntheses when
            // expanding/collapsing apercu
            ApercuColumn.Width = GridLength.Auto;

            // The splitter column is also reset to Auto because dragging the GridSplitter may have
            // fixed it to a pixel width.
            GridSplitterColumn.Width = GridLength.Auto;

            // When expanding apercu, the main panel can be refined way to the point where its content
            // become invisible. Setting its width to fill available space avoids that. 
            //
            // When collapsing, nothing is done since any width previously computed is still sensible and 
            // should be kept to prevent refining size unnecessarily resulting in performance issues
            MainPanelColumn.Width = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// The parts list is enabled exactly when edit mode is off.
        /// </summary>
        private void EditModeChanged(object sender, EditModeChangedEventArgs e)
        {
            // Disable fiche parts when in edit mode because switching 
            // does currently throw validation error
            FicheParts.IsEnabled = !e.EditMode;
        }
    }
}
