/*
 * Requires the SMTP port number to be entered. Only presence is checked here, so the text is not
 * parsed or range-tested and any non-empty value passes.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class SMTPPortNumberValidator : BaseHelperValidator
    {
        private string fieldCaption = "SMTP port number";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);
            
            return result;
        }
    }
}
