/*
 * Tells whether a TreeViewItem container is the last item of the ItemsControl holding it; with
 * three items, the one at index 2 gives true. ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace SynoVex.Utility.ViewModels.Tree
{
    public class TreeViewLineConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a TreeViewItem or this cast throws.
            var item = (TreeViewItem)value;
            var itemsControl = ItemsControl.ItemsControlFromItemContainer(item);
            return itemsControl.ItemContainerGenerator.IndexFromContainer(item) == itemsControl.Items.Count - 1;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
