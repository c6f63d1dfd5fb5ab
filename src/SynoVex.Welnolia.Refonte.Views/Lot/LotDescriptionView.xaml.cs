/*
 * Moves keyboard focus into the EanBox text box of the row selected in ListEan, first scrolling to
 * that row when the bound IBoundLotDescription asks for it. FluxColumn is shown or collapsed from
 * that object's ShowFluxColumn. A cell mouse-down handler sets m_MakeSelection, and when it is
 * false the next selection change is skipped once before the flag returns to true.
 */
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Logique d'interaction pour LotDescriptionView.xaml
    /// </summary>
    public partial class LotDescriptionView : UserControl
    {
        // le SelectionChanged peut être appelée alors que l'utilisateur n'a pas changé la sélection.
        // ex : changer les largeurs des colonnes.
        public LotDescriptionView()
        {
            InitializeComponent();

            // The DataContext must implement IBoundLotDescription, because the handlers cast it
            // directly.
            DataContextChanged += LotDescriptionView_DataContextChanged;
            // Starts true so that the first selection change focuses its row.
            m_MakeSelection = true;
        }

        private void LotDescriptionView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
                FluxColumn.Visibility = ((IBoundLotDescription)DataContext).ShowFluxColumn ? Visibility.Visible : Visibility.Collapsed;
        }

        private bool m_MakeSelection;

        private void ListEan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != ListEan)
            {
                return; // pour ignorer les event du datagrid fille (ListJournaux)
            }

            // Consumes the single skip requested by the cell mouse-down handler.
            if (!m_MakeSelection)
            {
                m_MakeSelection = true;
                return;
            }

            int index = ListEan.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
            {
                return;
            }

            if (DataContext != null && ((IBoundLotDescription)DataContext).ScrollToSelected)
            {
                // Brings the layout up to date before scrolling, and the flag is then cleared so
                // later selection changes don't scroll again.
                ListEan.UpdateLayout();
                ListEan.ScrollIntoView(ListEan.Items[index]);
                ((IBoundLotDescription)DataContext).ScrollToSelected = false;
            }

            // Null when no container has been generated for that row.
            DataGridRow row = (DataGridRow)ListEan.ItemContainerGenerator.ContainerFromIndex(index);

            if (row == null)
            {
                return;
            }

            if (!(Utils.FindByName("EanBox", row) is TextBox textBox))
            {
                return;
            }

            // Focus is queued on the dispatcher so that it runs after the current selection
            // handling finishes, not inside it.
            textBox.Dispatcher.BeginInvoke((Func<bool>)textBox.Focus);
        }

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_MakeSelection = Utils.DataGridCell_PreviewMouseLeftButtonDown(sender, e);
        }
    }
}
