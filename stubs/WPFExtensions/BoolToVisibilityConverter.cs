// Stand-in for WPFExtensions.Converters: the one converter the client uses.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WPFExtensions.Converters
{
    /// <summary>true gives Visible, anything else Collapsed.</summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
