/*
 * Requires the inactive-message retention days, then a whole number from 7 to 999 inclusive. Each
 * failure returns its own message, and the first failing check wins.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class InActiveMessageRetentionDaysValidator : BaseHelperValidator
    {
        private int maxValue = 999;
        private int minValue = 7;
        private string fieldCaption = "Inactive messages retention days";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            var valueAsString = Convert.ToString(value);


            var result = new ValidationResult(true, string.Empty);

            var hasMinimumValue = TextHasAValue(valueAsString, ref result, fieldCaption);

            if (hasMinimumValue)
            {

                // Int32.TryParse with default styles allows surrounding whitespace, so " 10 "
                // passes, while "abc", "7.5" or a value beyond Int32 range gives "must be
                // numeric".
                if (!Int32.TryParse(value.ToString(), out int valueAsInteger))
                {
                    return new ValidationResult(false, $"{fieldCaption} must be numeric");
                }
                else
                {
                    if (valueAsInteger < minValue || valueAsInteger > maxValue)
                    {
                        return new ValidationResult(false, $"{fieldCaption} must be between {minValue} and {maxValue}");
                    }


                }

            }
            return result;
        }
    }
}
