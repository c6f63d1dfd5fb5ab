/*
 * Returns true when the bound TreeViewItem is the last child of its parent TreeView or
 * TreeViewItem, for example index 2 of 3 items.
 */
#region using directives

using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class TreeViewLineConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a TreeViewItem, because anything else makes this cast throw.
            var item = (TreeViewItem) value;
            var itemsControl = ItemsControl.ItemsControlFromItemContainer(item);
            return itemsControl.ItemContainerGenerator.IndexFromContainer(item) == itemsControl.Items.Count - 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
