/*
 * WPF value converter that turns an int Thema id into code, label or both, read from the shared
 * indexation data.
 */
using System;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Indexation
{
	[System.Windows.Data.ValueConversion(typeof(int), typeof(string))]
	public class IdThemaToStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null source value yields an empty string rather than a lookup, so unset bindings
			// show blank text.
			if (value == null)
				return "";

			var id = (int)value;
			parameter = parameter ?? "CodeLibelle";
			var options = "," + parameter + ",";

			if (options.Contains(",Code,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetThemaCode(id);

			// Passes true as the lookup's second argument, as the CLIL and Qualificatif converters
			// do; the Dewey LH converter passes none.
			if (options.Contains(",Libelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetThemaLibelle(id, true);

			if (options.Contains(",CodeLibelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetThemaCodeLibelle(id);

			throw new ArgumentException(string.Format("Unknown value '{0}'", parameter));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
