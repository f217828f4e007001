using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    /// <summary>
    /// Validates a password is at least 8 characters and with a least 1 capital letter,
    /// 1 lowercase letter, 1 number and 1 special character
    /// </summary>
    public class PasswordValidator : ValidationRule
    {
        /// <summary>
        /// The lookaheads each require one uppercase letter, one lowercase letter, one digit and
        /// one character from the listed specials. The whole value must be 8 to 15 non-whitespace
        /// characters. For example, "Abcdef1!" passes, and any 16-character value fails.
        /// </summary>
        private string regexValidation = @"^(?=.*?[A-Z])(?=.*?[a-z])(?=.*?[0-9])(?=.*?[!""@#$£%^&*()_+=\[{\]};:<>|./?,-])\S{8,15}$";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var emailRegex = new Regex(regexValidation);

            if (!emailRegex.Match(value.ToString()).Success)
            {
                return new ValidationResult(false, Constants.PasswordValidationRule);
            }

            return ValidationResult.ValidResult;
        }
    }
}
