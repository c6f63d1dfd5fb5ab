#region

using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Converteur string -> visibilité spécial ("-" devient "")
    /// </summary>
    [ValueConversion(typeof (string), typeof (Visibility))]
    public class StringToVisibilitySpecialConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Conversion
        /// </summary>
        /// <param name="value">valeur d'entrée</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // "-" remplacé par ""
            var strValue = value == null ? "" : value.ToString();
            // Every hyphen is removed, so "-" and "--" count as empty, while "1-2" becomes "12"
            // and stays visible.
            var strBuilder = new StringBuilder(strValue);
            strBuilder.Replace("-", "");

            // Si string value not null and valide --> Visible
            if (value != null && !string.IsNullOrEmpty(strBuilder.ToString()))
                return Visibility.Visible;

            // Si parameter not null et string valide -> conversion
            var strPar = parameter == null ? null : parameter.ToString();
            // A non-empty parameter is parsed into the fallback Visibility, case-insensitive. An
            // invalid name throws.
            if (!string.IsNullOrEmpty(strPar))
                return (Visibility) Enum.Parse(typeof (Visibility), strPar, true);

            return Visibility.Collapsed;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
