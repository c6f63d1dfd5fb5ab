#region

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Converteur string -> visibilité
    /// </summary>
    [ValueConversion(typeof (string), typeof (Visibility))]
    public class StringToVisibilityIsIntegerConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Conversion
        /// </summary>
        /// <param name="value">valeur d'entrée</param>
        /// <param name="targetType">type de sortie</param>
        /// <param name="parameter">paramètre</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int num;
            // Visible only when the whole string is an Int32. "12" passes, while " 12a", "1.5" and
            // values beyond the Int32 range do not.
            var strValue = value != null ? value.ToString() : "";

            // if (value not empty and value == int)
            if ((value != null) && (int.TryParse(strValue, out num)))
                return Visibility.Visible;

            // Si parameter not null et string valide -> conversion
            var strPar = parameter == null ? null : parameter.ToString();
            // The fallback comes from the parameter, case-insensitive, and otherwise is Collapsed.
            // An invalid name throws.
            if (!string.IsNullOrEmpty(strPar))
                return (Visibility) Enum.Parse(typeof (Visibility), strPar, true);

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Conversion
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
