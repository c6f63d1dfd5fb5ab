/*
 * Turns a boxed short contribution id into display text using the shared Auteur contribution code
 * table, for one-way WPF bindings. The converter parameter is a comma-separated list of flags. It
 * chooses the Code, Libelle or CodeLibelle form and can add HideInconnu.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SynoVex.Welnolia.Refonte.ClientLayer.Auteur;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Auteur
{
    [ValueConversion(typeof(short), typeof(string))]
    public class IdContributionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";

            // This is an unboxing cast, so the value must be a boxed short; a boxed int throws
            // InvalidCastException.
            short id = (short)value;

            /// Optionel :  Cache la valeur (0) si le paramètre y est passé
            parameter = parameter ?? "CodeLibelle";
            // Wrapping the parameter in commas matches whole tokens only. For example,
            // "Libelle,HideInconnu" becomes ",Libelle,HideInconnu," and does not match ",Code,".
            // The format checks run in order and the first match wins.
            if (("," + parameter + ",").Contains(",HideInconnu,") && id == 0)
                return "";
            /// Optionel :  Cache la valeur si le paramètre y est passé

            if (("," + parameter + ",").Contains(",Code,"))
            {
                return ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetCode(id);
            }
            else if (("," + parameter + ",").Contains(",Libelle,"))
            {
                return ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetLibelle(id);
            }
            else if (("," + parameter + ",").Contains(",CodeLibelle,"))
            {
                return ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetCodeLibelle(id);
            }

            // A non-null parameter with no format token throws here, for example "HideInconnu"
            // alone with a nonzero id.
            throw new ArgumentException(String.Format("Unknown value '{0}'", parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
