/*
 * Lists a lot's EAN codes in a DataGrid and shows or hides the flux column according to the bound
 * IBoundLotDescription. After a selection change it scrolls to the selected row when the view
 * model asks for it, then moves keyboard focus into that row's EanBox text box. A mouse press on a
 * cell sets m_MakeSelection through Utils. When the flag is false, the next selection change is
 * skipped once and the flag is set back to true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Logique d'interaction pour LotDescriptionDocView.xaml
    /// </summary>
    public partial class LotDescriptionDocView
    {
        public LotDescriptionDocView()
        {
            InitializeComponent();
            DataContextChanged += LotDescriptionView_DataContextChanged;
            m_MakeSelection = true;
        }

        private void LotDescriptionView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                // The DataContext must implement IBoundLotDescription, or the cast throws.
                // Visibility is read only when the data context changes.
                FluxColumn.Visibility = ((IBoundLotDescription)(DataContext)).ShowFluxColumn ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private void ListEan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // La datagrid est trappée par les bouton up/down
            if (!ReferenceEquals(e.OriginalSource, ListEan))
            {
                return;
            }
            // This is a one-shot suppression: the flag is restored so that later selections behave
            // normally.
            if (!m_MakeSelection)
            {
                m_MakeSelection = true;
                return;
            }
            int index = ListEan.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            if ((DataContext != null) && ((IBoundLotDescription)(DataContext)).ScrollToSelected)
            {
                // Layout is refreshed before scrolling so the current items have positions. The
                // request flag is then cleared, so one request produces one scroll.
                ListEan.UpdateLayout();
                ListEan.ScrollIntoView(ListEan.Items[index]);
                ((IBoundLotDescription)(DataContext)).ScrollToSelected = false;
            }
            // A row that has not been generated, for example one virtualized off screen, yields
            // null, and focusing is skipped.
            var row = (DataGridRow)ListEan.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                return;
            }
            var box = Utils.FindByName("EanBox", row) as TextBox;
            if (box == null)
            {
                return;
            }
            // BeginInvoke defers the focus until the dispatcher has finished the current selection
            // work.
            box.Dispatcher.BeginInvoke(new System.Func<bool>(box.Focus));
        }

        bool m_MakeSelection;

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_MakeSelection = Utils.DataGridCell_PreviewMouseLeftButtonDown(sender, e);
        }
    }
}
