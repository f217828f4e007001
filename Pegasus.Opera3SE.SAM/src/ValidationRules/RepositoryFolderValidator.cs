/*
 * Requires the repository folder to exist by delegating to WindowsFolderNameValidator in MustExist
 * mode with the caption "Repository folder", passing no culture.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class RepositoryFolderValidator : BaseHelperValidator
    {
        private string fieldCaption = "Repository folder";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return new WindowsFolderNameValidator(fieldCaption, WindowsFolderNameValidator.WindowsFolderStatus.MustExist).Validate(value, null);
        }
    }
}
