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
    public class StringToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Fonction de conversion
        /// </summary>
        /// <param name="value">valeur d'entrée</param>
        /// <param name="targetType"> type de conversion string -> Visibility</param>
        /// <param name="parameter">paramètres de conversion</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value with a non-empty string form is Visible, so "0" and "False" count as well.
            if (value != null && !string.IsNullOrEmpty(value.ToString()))
                return Visibility.Visible;

            // Si parameter not null et string valide -> conversion
            var strPar = parameter == null ? null : parameter.ToString();
            // The parameter gives the fallback visibility, case-insensitive, such as "hidden". A
            // name that is not a valid Visibility makes Enum.Parse throw.
            if (!string.IsNullOrEmpty(strPar))
                return (Visibility) Enum.Parse(typeof (Visibility), strPar, true);

            return Visibility.Collapsed;
        }


        /// <summary>
        /// Fonction de conversion inverse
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
