/*
 * The from email address must be entered and then match the single-address pattern; otherwise "The
 * from email address is not valid." is returned.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class TestEmailFromValidator : BaseHelperValidator
    {
        /// <summary>
        /// Verbatim strings hold the same pattern as the other email rules, since @"\/" and "\\/"
        /// both give the regex escape \/ that matches "/".
        /// </summary>
        private string regexValidation = @"^([A-Za-z0-9!#$%&'*+\/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+\/=?^_`{|}~-])*"
                         + @"[@]"
                        + @"([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$";
        private string fieldCaption = "From email address";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, this.fieldCaption);

            if (hasMinimumValue)
            {
                var emailRegex = new Regex(regexValidation);


                if (!emailRegex.Match(value.ToString()).Success)
                {
                    return new ValidationResult(false, "The from email address is not valid.");
                }
            }

            return result;
        }
    }
}
