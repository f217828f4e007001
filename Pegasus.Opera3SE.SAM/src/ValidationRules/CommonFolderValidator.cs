using System.Globalization;
using System.IO;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    /// <summary>
    /// Checks the Common shared folder of the default folders page: it must be entered, be at
    /// least 3 characters long and be a network share (start with \\); with CheckBackupTemp (no
    /// fixed folder set on the server yet) it must also hold the BackupTemp sub-folder the server
    /// restores backups through.
    /// </summary>
    public class CommonFolderValidator : BaseHelperValidator
    {
        public bool CheckBackupTemp { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = System.Convert.ToString(value);

            if (string.IsNullOrEmpty(valueAsString))
            {
                return new ValidationResult(false, Constants.CommonFolderRequiredValidationRule);
            }

            if (valueAsString.Length < 3)
            {
                return new ValidationResult(false, Constants.CommonFolderMinLengthValidationRule);
            }

            if (!valueAsString.StartsWith("\\\\"))
            {
                return new ValidationResult(false, Constants.CommonFolderValidationRule);
            }

            if (CheckBackupTemp && !Directory.Exists(Path.Combine(valueAsString, "BackupTemp")))
            {
                return new ValidationResult(false, Constants.CommonFolderMissingSubFoldersRule);
            }

            return ValidationResult.ValidResult;
        }
    }
}
