/*
 * Passes values through unchanged in both binding directions, ignoring the target type, converter
 * parameter and culture; a null value comes back as null.
 */
using System;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    //! [IdentityConverter]
    public class IdentityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
    //! [IdentityConverter]
}
