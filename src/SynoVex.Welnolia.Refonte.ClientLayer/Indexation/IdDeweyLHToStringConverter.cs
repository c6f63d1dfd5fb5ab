/*
 * WPF value converter that turns a short Dewey LH id into display text from the shared indexation
 * data, choosing code, label or both from the converter parameter.
 */
using System;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Indexation
{
	[System.Windows.Data.ValueConversion(typeof(short), typeof(string))]
	public class IdDeweyLHToStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return "";

			// Unboxing requires a boxed short; a boxed int or other type throws
			// InvalidCastException.
			var id = (short)value;
			parameter = parameter ?? "CodeLibelle";
			var options = "," + parameter + ",";

			// Checks run in order, so a parameter such as "Libelle,Code" returns the code.
			if (options.Contains(",Code,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCode(id);

			if (options.Contains(",Libelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHLibelle(id);

			if (options.Contains(",CodeLibelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCodeLibelle(id);

			throw new ArgumentException(string.Format("Unknown value '{0}'", parameter));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
