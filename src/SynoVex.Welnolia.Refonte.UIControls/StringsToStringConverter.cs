/*
 * Joins a list of strings into one newline-separated string for display. Any value that is not an
 * IList<string>, null included, shows as the empty string. ConvertBack throws, so the converter
 * serves one-way bindings only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    [ValueConversion( typeof( string ), typeof( System.Windows.Visibility ) )]
    public class StringsToStringConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            IEnumerable<string> values = value as IList<string>;
            if ( values == null )
            {
                return "";
            }
            // Each string is passed unchanged to IdsToString, with "\n" as the separator.
            return values.IdsToString( s => s, "\n" );
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
