/*
 * Handles EAN selection in a basket DataGrid. After each selection it optionally scrolls to the
 * row, then focuses that row's EanBox text box on a later dispatcher pass. A cell mouse press
 * records through Utils whether the following selection change should act. The bound DataContext
 * is expected to implement IBoundLotDescription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Interaction logic for PanierDescriptionView.xaml
    /// </summary>
    public partial class PanierDescriptionView
    {
        public PanierDescriptionView()
        {
            InitializeComponent();
            m_MakeSelection = true;
        }
        private void ListEan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // La datagrid est trappée par les bouton up/down
            if (!ReferenceEquals(e.OriginalSource, ListEan))
            {
                return;
            }
            // A false flag swallows exactly one selection change and then re-arms.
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
            // Scrolling happens only when the view model sets ScrollToSelected. Clearing it
            // afterwards means one request produces one scroll.
            if ((DataContext != null) && ((IBoundLotDescription)(DataContext)).ScrollToSelected)
            {
                ListEan.UpdateLayout();
                ListEan.ScrollIntoView(ListEan.Items[index]);
                ((IBoundLotDescription)(DataContext)).ScrollToSelected = false;
            }
            // The container is null for rows not yet generated, and then focusing is skipped.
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
            // Focus is queued rather than applied immediately, so it runs after the selection
            // change completes.
            box.Dispatcher.BeginInvoke(new System.Func<bool>(box.Focus));
        }

        bool m_MakeSelection;

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_MakeSelection = Utils.DataGridCell_PreviewMouseLeftButtonDown(sender, e);
        }
    }
}
