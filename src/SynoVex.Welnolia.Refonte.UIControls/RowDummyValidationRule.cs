/*
 * Validation rule that accepts everything: it ignores value and culture and always returns
 * ValidResult.
 */
using System.Globalization;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class RowDummyValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return ValidationResult.ValidResult;
        }
    }
}
