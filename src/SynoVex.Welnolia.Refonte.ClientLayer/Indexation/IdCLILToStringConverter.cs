/*
 * WPF value converter that turns an int CLIL id into display text from the shared indexation data,
 * choosing code, label or both from the converter parameter.
 */
using System;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Indexation
{
	[System.Windows.Data.ValueConversion(typeof(int), typeof(string))]
	public class IdCLILToStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return "";

			var id = (int)value;
			parameter = parameter ?? "CodeLibelle";
			// Commas around the parameter make each check match a whole token: "CodeLibelle"
			// becomes ",CodeLibelle,", which fails the ",Code," test and reaches the last branch.
			var options = "," + parameter + ",";

			if (options.Contains(",Code,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetCLILCode(id);

			if (options.Contains(",Libelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetCLILLibelle(id, true);

			if (options.Contains(",CodeLibelle,"))
				return ClientLayer.InstanceData.Instance.Indexation.GetCLILCodeLibelle(id);

			throw new ArgumentException(string.Format("Unknown value '{0}'", parameter));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
