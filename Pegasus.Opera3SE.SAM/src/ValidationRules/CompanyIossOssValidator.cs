/*
 * Rejects company IOSS/OSS text longer than 25 characters, so a 26-character value fails while
 * empty text and exactly 25 characters pass.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    class CompanyIossOssValidator : ValidationRule
    {
        private int maxLength = 25;

        public CompanyIossOssValidator() { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The limit value is also shown in the message.
            if (value.ToString().Length > maxLength)
                return new ValidationResult(false, $"The company IOSS/OSS must not be more than {maxLength} characters.");
            else
                return ValidationResult.ValidResult;
        }
    }
}
