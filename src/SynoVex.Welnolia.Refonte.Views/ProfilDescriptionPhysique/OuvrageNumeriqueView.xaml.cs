using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.Views.ProfilDescriptionPhysique
{
    /// <summary>
    /// Interaction logic for OuvrageNumeriqueView.xaml
    /// </summary>
    public partial class OuvrageNumeriqueView : UserControl
    {
        public OuvrageNumeriqueView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Keeps each row's inner ListBox in step with the outer list: a deselected row clears its
        /// entries and a selected row selects all of them.
        /// </summary>
        private void MyListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //  Handle the SelectionChanged for RemoveItems
            foreach (object itemRemoved in e.RemovedItems)
            {
                // ContainerFromItem returns null for rows without a generated container, so those
                // rows are skipped.
                System.Windows.Controls.ListViewItem parentListViewItem =
                AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(itemRemoved) as ListViewItem;

                if (parentListViewItem != null)
                {
                    // Find the child ListBox from the ListViewItem
                    ListBox _listBox = FindVisualChild<ListBox>(parentListViewItem);

                    // If we found a ListBox then we want to clear its selection
                    if (_listBox != null)
                    {
                        _listBox.SelectedItems.Clear();
                    }
                }
            }
            // Handle the SelectionChanged for AddItems
            foreach (object itemAdded in e.AddedItems)
            {
                System.Windows.Controls.ListViewItem parentListViewItem =
                AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(itemAdded) as ListViewItem;

                if (parentListViewItem != null)
                {
                    // Find the child ListBox from the ListViewItem
                    ListBox _listBox = FindVisualChild<ListBox>(parentListViewItem);

                    // If we found a ListBox then we want to select all of items
                    if (_listBox != null)
                    {
                        // Selecting the whole group here means one click on a row takes every one
                        // of its entries.
                        _listBox.SelectAll();

                    }
                }
            }
        }

        /// <summary>
        /// A mouse press outside the accessibility list clears both the outer and the inner
        /// selections.
        /// </summary>
        private void List_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var el = Mouse.DirectlyOver as DependencyObject;
            var inside = false;
            while (el != null)
            {
                if (el == this.AccessibiliteListView)
                {
                    inside = true;
                    break;
                }

                // Visual and Visual3D parents come from the visual tree; other elements, such as
                // content elements, only have a logical parent, so that tree is walked instead.
                if (el is Visual || el is System.Windows.Media.Media3D.Visual3D)
                    el = VisualTreeHelper.GetParent(el);
                else
                    el = LogicalTreeHelper.GetParent(el);
            }
            // If the hit element has no ancestor chain up to the list, the click counts as
            // outside.
            if (inside == false)
            {
                AccessibiliteListView.SelectedItems.Clear();
                foreach (object item in AccessibiliteListView.Items)
                {
                    ListViewItem parentListViewItem =
                AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;

                    if (parentListViewItem != null)
                    {
                        // Find the child ListBox from the ListViewItem
                        ListBox _listBox = FindVisualChild<ListBox>(parentListViewItem);

                        // If we found a ListBox then we want to clear its selection
                        if (_listBox != null)
                        {
                            _listBox.SelectedItems.Clear();

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Helper method to find a visual child of a parent
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        private T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Depth-first search that returns the first T found; null when the parent has no such
            // descendant.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    return (T)child;
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        private void AccessibiliteListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Select all when Ctrl+A is pressed
            if (e.Key == Key.A && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                foreach (object item in AccessibiliteListView.Items)
                {
                    System.Windows.Controls.ListViewItem parentListViewItem =
                    AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;

                    if (parentListViewItem != null)
                    {
                        // Find the child ListBox from the ListViewItem
                        ListBox _listBox = FindVisualChild<ListBox>(parentListViewItem);

                        // If we found a ListBox then we want to select all of items
                        if (_listBox != null)
                        {
                            // Selecting the outer list on each pass is repeated but harmless; it
                            // happens only when at least one row has an inner ListBox.
                            this.AccessibiliteListView.SelectAll();
                            _listBox.SelectAll();
                        }
                    }
                }
                // Les éléments ont été sélectionnés
                e.Handled = true;
            }

            // Copy selected items when Ctrl+C is pressed
            if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (AccessibiliteListView.SelectedItems.Count > 0)
                {
                    // Items are expected to be KeyValuePair<string, List<string>>; any other item
                    // type makes Cast throw.
                    var selectedItems = AccessibiliteListView.SelectedItems.Cast<KeyValuePair<string, List<string>>>().ToList();
                    StringBuilder clipboardText = new StringBuilder();

                    foreach (var item in selectedItems)
                    {
                        // Format: the key on its own line, each value indented under it, then a
                        // blank line. For example "A" with ["x"] gives "A", "  - x", "".
                        clipboardText.AppendLine(item.Key);
                        // A null or empty value list writes only the key.
                        if (item.Value != null && item.Value.Any())
                        {
                            foreach (var subItem in item.Value)
                            {
                                clipboardText.AppendLine($"  - {subItem}");
                            }
                        }
                        clipboardText.AppendLine();
                    }

                    Clipboard.SetText(clipboardText.ToString());
                }
                else
                {
                    MessageBox.Show("No items selected.");
                }
            }

        }

    }
}
