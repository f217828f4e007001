/*
 * Only checks that the password text is present, reporting "The Replace Password must be entered."
 * for null or empty input; any other text passes.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class SMTPPasswordValidator : BaseHelperValidator
    {
        string fieldCaption = "Replace Password";
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);
            return result;
        }
    }
}
