/*
 * WPF value converter that turns an int Qualificatif id into code, label or both, read from the
 * shared indexation data.
 */
using System;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Indexation
{
	[System.Windows.Data.ValueConversion(typeof(int), typeof(string))]
	public class IdQualificatifToStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return "";

			var id = (int)value;
			// A null parameter falls back to CodeLibelle, so a binding without ConverterParameter
			// shows code and label together.
			parameter = parameter ?? "CodeLibelle";
			var options = "," + parameter + ",";

			if (options.Contains(",Code,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetQualificatifCode(id);

			if (options.Contains(",Libelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetQualificatifLibelle(id, true);

			if (options.Contains(",CodeLibelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetQualificatifCodeLibelle(id);

			// Any parameter with none of the three tokens, such as "code" in lower case, ends here
			// because Contains compares case-sensitively.
			throw new ArgumentException(string.Format("Unknown value '{0}'", parameter));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
