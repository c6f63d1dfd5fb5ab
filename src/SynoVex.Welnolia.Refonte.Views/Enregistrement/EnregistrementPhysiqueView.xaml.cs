/*
 * Code-behind that keeps the row selection of AccessibiliteListView in step with a ListBox nested
 * inside each row's container, and adds Ctrl+A and Ctrl+C handling. Selecting or deselecting a row
 * selects or clears that row's inner ListBox, which FindVisualChild locates by searching the row's
 * visual tree. A preview mouse-down whose target is outside the list clears both the outer
 * selection and the inner ListBoxes. Ctrl+C copies the selected rows to the clipboard as text.
 * Every handler only reaches rows whose containers exist, because ContainerFromItem returns null
 * for items that have no generated container.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Interaction logic for EnregistrementPhysiqueView.xaml
    /// </summary>
    public partial class EnregistrementPhysiqueView : UserControl, IComponentConnector
    {
        static EnregistrementPhysiqueView()
        {
            DialogWindow.Register();
        }

        public EnregistrementPhysiqueView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only rows listed in RemovedItems and AddedItems are touched, so rows whose selection did
        /// not change keep their inner ListBox state.
        /// </summary>
        private void MyListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var item in e.RemovedItems)
            {
                // ContainerFromItem returns null for an item with no generated container, such as
                // a virtualized row scrolled out of view, and such rows are skipped.
                var lvi = AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                if (lvi != null)
                {
                    var lb = FindVisualChild<ListBox>(lvi);
                    if (lb != null)
                    {
                        lb.SelectedItems.Clear();
                    }
                }
            }

            foreach (var item in e.AddedItems)
            {
                var lvi = AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                if (lvi != null)
                {
                    var lb = FindVisualChild<ListBox>(lvi);
                    lb?.SelectAll();
                }
            }

        }

        private void List_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the element under the mouse until it reaches the list itself or runs
            // past the root, where the parent is null.
            DependencyObject result = Mouse.DirectlyOver as DependencyObject;
            bool isInList = false;
            while (result != null)
            {
                if (result == AccessibiliteListView)
                {
                    isInList = true;
                    break;
                }

                // VisualTreeHelper.GetParent accepts only Visual or Visual3D, so other elements,
                // such as text content elements, step to their logical parent instead.
                if (result is Visual || result is System.Windows.Media.Media3D.Visual3D)
                {
                    result = VisualTreeHelper.GetParent(result);
                }
                else
                {
                    result = LogicalTreeHelper.GetParent(result);
                }
            }

            if (!isInList)
            {
                AccessibiliteListView.SelectedItems.Clear();
                // This clears the inner ListBox of every realized row, not only the rows that were
                // selected in the outer list.
                foreach (var item in AccessibiliteListView.Items)
                {
                    var lvi = AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                    if (lvi != null)
                    {
                        var lb = FindVisualChild<ListBox>(lvi);
                        lb?.SelectedItems.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that tests each child before descending into it and returns the first
        /// match of type T. The parent itself is never tested, and null means no match. For
        /// example, if a row's template holds a Border that contains a ListBox, the Border fails
        /// the cast and the recursion into it returns the ListBox.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject parent)
      where T : DependencyObject
        {
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T result = child as T;

                if (result != null)
                {
                    return result;
                }
                else
                {
                    result = FindVisualChild<T>(child);
                    if (result != null)
                    {
                        return result;
                    }
                }

            }

            return null;
        }

        private void AccessibiliteListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A
                && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                // AccessibiliteListView.SelectAll runs only when at least one realized row has an
                // inner ListBox, and repeated calls have no further effect.
                foreach (var item in AccessibiliteListView.Items)
                {
                    var lvi = AccessibiliteListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                    if (lvi != null)
                    {
                        var lb = FindVisualChild<ListBox>(lvi);
                        if (lb != null)
                        {
                            AccessibiliteListView.SelectAll();
                            lb.SelectAll();
                        }
                    }
                }

                // Marking Ctrl+A handled keeps ordinary KeyDown handlers on ancestors from
                // receiving it.
                e.Handled = true;
            }
            else if (e.Key == Key.C
                     && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (AccessibiliteListView.SelectedItems.Count > 0)
                {
                    // Cast throws InvalidCastException unless every selected item is exactly a
                    // KeyValuePair<string, List<string>>, so this branch assumes the list is bound
                    // to such pairs.
                    var selecteditems = AccessibiliteListView.SelectedItems.Cast<KeyValuePair<string, List<string>>>().ToList();
                    var clipboard = new StringBuilder();
                    foreach (var item in selecteditems)
                    {
                        clipboard.AppendLine(item.Key);
                        if (item.Value != null && item.Value.Any())
                        {
                            foreach (var format in item.Value)
                            {
                                clipboard.AppendLine("  - " + format);
                            }
                        }
                        // For example, a pair ("Key1", ["X", "Y"]) yields the lines "Key1", "  -
                        // X" and "  - Y", then a blank line that separates it from the next entry.
                        clipboard.AppendLine();
                    }
                    Clipboard.SetText(clipboard.ToString());
                }
                else
                {
                    // Ctrl+C with no selected row shows a message and leaves the clipboard
                    // unchanged.
                    MessageBox.Show("No items selected.");
                }
            }
        }
    }
}
