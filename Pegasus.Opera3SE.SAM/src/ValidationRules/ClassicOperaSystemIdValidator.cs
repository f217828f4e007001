/*
 * Accepts an Opera system selection only when its text parses as a non-negative integer; any other
 * value, including an empty one, yields "A valid Opera system must be selected".
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class ClassicOperaSystemIdValidator : BaseHelperValidator
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            bool isValid = SystemIdIsValid(valueAsString, ref result);

            return result;
        }

        private bool SystemIdIsValid(string text, ref ValidationResult result)
        {
            // Zero passes; "-1", "" and "abc" fail.
            if (!int.TryParse(text, out int systemNumber) || systemNumber < 0)
            {
                result = new ValidationResult(false, "A valid Opera system must be selected");
                return false;
            }

            return true;
        }
    }
}
