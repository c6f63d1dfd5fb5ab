using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class RowDataInfoValidationRule : ValidationRule
    {
        /// <summary>
        /// Return the error string(ValidationResult) if bindinggroup> (datasource).Error string is not null
        /// To use this Validation, you need a parameter to set BindingGroup for validation.
        /// If you do not set it, you don't have the way of validation foe datasource.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Meant as a row rule whose value is a BindingGroup; any other value type throws on
            // this cast.
            var bindingGroup = (BindingGroup)value;
            StringBuilder errorBuilder = null;

            foreach (object item in bindingGroup.Items)
            {
                // Items that do not implement IDataErrorInfo, or report an empty Error, are
                // skipped.
                var sourceObject = item as IDataErrorInfo;
                //error
                if (sourceObject!=null && !string.IsNullOrEmpty(sourceObject.Error))
                {
                    // The builder exists only after a first error, so a null builder means valid.
                    // Several errors join as "Name required, Age invalid".
                    if (errorBuilder == null)
                    {
                        errorBuilder = new StringBuilder();
                    }

                    if (errorBuilder.Length > 0)
                        errorBuilder.Append(", ");

                    errorBuilder.Append(sourceObject.Error);
                }
            }
            
            if (errorBuilder != null)
                return new ValidationResult(false, errorBuilder.ToString());
            //OK
            return ValidationResult.ValidResult;
        }
    }
}
