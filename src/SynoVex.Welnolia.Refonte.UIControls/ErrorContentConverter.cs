/*
 * Shows the content of the first validation error in a collection. It returns an empty string when
 * the value is null, is not an ICollection<ValidationError>, or is empty. Converting back is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	[ValueConversion(typeof(ICollection<ValidationError>), typeof(string))]
	public class ErrorContentConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var validationErrors = value as ICollection<ValidationError>;
			if (validationErrors == null || validationErrors.Count <= 0)
				return string.Empty;
			// ErrorContent is returned as it is, so non-string content passes through unchanged.
			return validationErrors.First().ErrorContent;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
