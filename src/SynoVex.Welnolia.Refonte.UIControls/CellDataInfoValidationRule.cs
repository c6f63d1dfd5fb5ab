/*
 * Validates one bound cell through its source object's IDataErrorInfo: a non-empty error for the
 * bound property fails validation with that text, and an empty or null error passes.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class CellDataInfoValidationRule : ValidationRule
    {
        /// <summary>
        /// Return the error string if bindingpexpression> (datasource)[property] is not empty
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The value is read as the BindingExpression. WPF passes one only when the rule's
            // ValidationStep is UpdatedValue or CommittedValue.
            var bindingExp = value as BindingExpression;
            var source = bindingExp.DataItem as System.ComponentModel.IDataErrorInfo;
            // The path text is the indexer key as written. A nested path such as Address.City is
            // asked for as that whole string.
            string propertyName = bindingExp.ParentBinding.Path.Path;
            string error = source[propertyName];
            
            if (!string.IsNullOrEmpty(error))
                return new ValidationResult(false, error);

            return ValidationResult.ValidResult;
        }
    }
}
