/*
 * Requires the SMTP server name to be entered, failing null or empty input with "The SMTP server
 * name must be entered."; the name is not otherwise checked.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class SMTPServerNameValidator : BaseHelperValidator
    {
        private string fieldCaption = "SMTP server name";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = Convert.ToString(value);
            var result = new ValidationResult(true, string.Empty);
            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);
            
            return result;
        }
    }
}
