/*
 * Attached bool that scrolls a TreeViewItem into view when it becomes selected. True subscribes to
 * the item's Selected event and false unsubscribes, and the handler then calls BringIntoView on
 * the item that was itself selected. Because Selected bubbles, ancestor items with the property
 * set also receive it, and the handler filters those out.
 */
#region using directives

using System.Windows;
using System.Windows.Controls;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class TreeViewItemBehavior
    {
        public static readonly DependencyProperty IsBroughtIntoViewWhenSelectedProperty =
            DependencyProperty.RegisterAttached("IsBroughtIntoViewWhenSelected", typeof (bool), typeof (TreeViewItemBehavior),
                new UIPropertyMetadata(false, OnIsBroughtIntoViewWhenSelectedChanged));

        public static bool GetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem)
        {
            return (bool) treeViewItem.GetValue(IsBroughtIntoViewWhenSelectedProperty);
        }

        public static void SetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem, bool value)
        {
            treeViewItem.SetValue(IsBroughtIntoViewWhenSelectedProperty, value);
        }

        private static void OnIsBroughtIntoViewWhenSelectedChanged(DependencyObject depObj,
                                                                   DependencyPropertyChangedEventArgs e)
        {
            var item = depObj as TreeViewItem;
            if (item == null)
            {
                return;
            }

            if (!(e.NewValue is bool))
            {
                return;
            }

            // The callback runs only when the value actually changes. Setting true twice therefore
            // subscribes once, and setting false on an item still at the default false does
            // nothing.
            if ((bool) e.NewValue)
            {
                item.Selected += OnTreeViewItemSelected;
            }
            else
            {
                item.Selected -= OnTreeViewItemSelected;
            }
        }

        private static void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
        {
            // Only react to the Selected event raised by the TreeViewItem
            // whose IsSelected property was modified.  Ignore all ancestors
            // who are merely reporting that a descendant's Selected fired.
            if (!ReferenceEquals(sender, e.OriginalSource))
            {
                return;
            }

            var treeViewItem = e.OriginalSource as TreeViewItem;
            if (treeViewItem != null)
            {
                // BringIntoView asks the enclosing scroll host to scroll this item into the
                // visible area.
                treeViewItem.BringIntoView();
            }
        }
    }
}
