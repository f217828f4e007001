using System;
using System.Globalization;
using System.Windows.Controls;
using System.Text.RegularExpressions;


namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class DefaultToEmailValidator : BaseHelperValidator
    {
        private string regexValidation = "^([A-Za-z0-9!#$%&'*+\\/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+\\/=?^_`{|}~-])*"
                                               + "[@]"
                                               + "([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$";
        private string fieldCaption = "To email address";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);

            if (hasMinimumValue)
            {
                var emailRegex = new Regex(regexValidation);

                // Matching uses the raw value rather than a trimmed copy, so leading or trailing
                // spaces make the address invalid.
                if (!emailRegex.Match(value.ToString()).Success)
                {
                    return new ValidationResult(false, "The to email address is not valid.");
                }
            }

            return result;
        }
    }
}
