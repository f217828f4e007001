/*
 * Validates a WPF binding value as a folder name. The value is turned into a string and must pass
 * the base class's TextHasAValue check, then must hold none of Path.GetInvalidPathChars, and in
 * MustExist mode must pass FolderExists. Each step runs only when the earlier ones passed, and the
 * rule returns whichever ValidationResult was last set.
 */
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    /// <summary>
    /// Checks a Windows folder name: it must be entered, hold no character a path may not hold,
    /// and (MustExist) name a folder that exists.
    /// </summary>
    public class WindowsFolderNameValidator : BaseHelperValidator
    {
        public enum WindowsFolderStatus
        {
            MustExist
        }

        public WindowsFolderStatus FolderStatusCheck { private set; get; }

        public string FieldCaption { private set; get; }

        public WindowsFolderNameValidator(string fieldCaption, WindowsFolderStatus statusCheck)
        {
            FieldCaption = fieldCaption;
            FolderStatusCheck = statusCheck;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = System.Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            var validated = TextHasAValue(valueAsString, ref result, FieldCaption);

            if (validated && valueAsString.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                result = new ValidationResult(false, string.Format("The {0} is not a valid folder name.", FieldCaption));
                validated = false;
            }

            if (FolderStatusCheck == WindowsFolderStatus.MustExist)
            {
                // The && short-circuits, so FolderExists is not called once an earlier check has
                // failed, and that earlier failure result is the one returned.
                validated = validated && FolderExists(valueAsString, ref result, FieldCaption);
            }

            return result;
        }
    }
}
