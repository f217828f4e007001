using System.Globalization;
using System.IO;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    /// <summary>
    /// Checks the Data folder of the default folders page: it must be entered, exist and lie
    /// outside Program Files; with CheckBackup (no fixed folder set on the server yet) it must
    /// also hold the Backup sub-folder the server keeps its company backups in.
    /// </summary>
    public class DataFolderValidator : BaseHelperValidator
    {
        private string fieldCaption = "Data folder";

        public bool CheckBackup { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = System.Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            if (!TextHasAValue(valueAsString, ref result, fieldCaption))
            {
                return result;
            }

            if (!Directory.Exists(valueAsString))
            {
                return new ValidationResult(false, string.Format(Constants.DataFolderNotExists, valueAsString));
            }

            var programFiles = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            var programFilesX86 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);
            if (IsInFolder(valueAsString, programFiles) || IsInFolder(valueAsString, programFilesX86))
            {
                return new ValidationResult(false, Constants.DataFolderInProgramFilesNotAllowed);
            }

            if (CheckBackup && !Directory.Exists(Path.Combine(valueAsString, "Backup")))
            {
                return new ValidationResult(false, Constants.DataFolderMissingSubFoldersRule);
            }

            return result;
        }

        private static bool IsInFolder(string folder, string parent)
        {
            if (string.IsNullOrEmpty(parent))
            {
                return false;
            }

            var full = Path.GetFullPath(folder).TrimEnd('\\', '/') + "\\";
            var parentFull = Path.GetFullPath(parent).TrimEnd('\\', '/') + "\\";
            return full.StartsWith(parentFull, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
