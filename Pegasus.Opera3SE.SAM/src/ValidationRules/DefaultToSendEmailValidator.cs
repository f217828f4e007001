/*
 * Accepts one or more to addresses separated by semicolons. The text must be entered, then each
 * piece, trimmed of surrounding spaces, must match the single-address pattern; the first failing
 * piece returns "The to email address is not valid."
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    internal class DefaultToSendEmailValidator : BaseHelperValidator
    {
        private string regexValidation = "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*"
                                               + "[@]"
                                               + "([A-Za-z0-9.-])([A-Za-z0-9.-])*[.][A-Za-z.]{2,6}$";
        private string fieldCaption = "To email address";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);
            if (hasMinimumValue)
            {
                foreach (var emailOrBlank in valueAsString.Split(";".ToCharArray()))
                {
                    var emailRegex = new Regex(regexValidation);

                    if (!emailRegex.Match(emailOrBlank.Trim()).Success)
                    {
                        return new ValidationResult(false, "The to email address is not valid.");
                    }
                }
            }

            return result;
        }
    }
}
