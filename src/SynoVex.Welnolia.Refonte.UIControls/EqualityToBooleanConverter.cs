/*
 * Gives true when the bound value equals the converter parameter by object.Equals, so null matches
 * null. Converting back returns the parameter for true and throws for false.
 */
using System;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	[ValueConversion(typeof(Object), typeof(Boolean))]
	public class EqualityToBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return object.Equals(value, parameter);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if ((bool)value) return parameter;
			throw new Exception("EqualityToBooleanConverter: It's false, I won't bind back.");
		}
	}
}
