/*
 * Shared checks for WPF validation rules. Each helper tests one condition on a string and returns
 * true or false. On failure it overwrites the caller's ValidationResult with an invalid result
 * whose message is built from the field caption. On success it leaves that result untouched, so
 * callers start from a valid result and chain helpers with &&, stopping at the first failure.
 */
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public abstract class BaseHelperValidator : ValidationRule
    {
        protected bool TextHasAValue(string value, ref ValidationResult result, string fieldCaption)
        {
            // Only null and "" fail; a string of spaces counts as a value.
            if (string.IsNullOrEmpty(value))
            {
                result = new ValidationResult(false, string.Format("The {0} must be entered.", fieldCaption));
                return false;
            }

            return true;
        }

        protected bool FolderExists(string folder, ref ValidationResult result, string fieldCaption)
        {
            // Directory.Exists returns false for null, an empty path or a path it cannot access,
            // so all of these report "does not exist".
            if (!Directory.Exists(folder))
            {
                result = new ValidationResult(false, string.Format("The {0} does not exist.", fieldCaption));
                return false;
            }

            return true;
        }

        protected bool FolderDoesNotExist(string folder, ref ValidationResult result, string fieldCaption)
        {
            if (Directory.Exists(folder))
            {
                result = new ValidationResult(false, string.Format("The {0} already exists.", fieldCaption));
                return false;
            }

            return true;
        }
        protected bool FileDoesNotExist(string value, ref ValidationResult result, string fieldCaption)
        {
            // File.Exists likewise returns false for a malformed or inaccessible path, so such
            // input passes this check.
            if (File.Exists(value))
            {
                result = new ValidationResult(false, string.Format("{0} already exists. Select another filename.", fieldCaption));
                return false;
            }

            return true;
        }

        protected bool FileExists(string value, ref ValidationResult result, string fieldCaption)
        {
            if (!File.Exists(value))
            {
                result = new ValidationResult(false, string.Format("{0} does not exist", fieldCaption));
                return false;
            }

            return true;
        }

        protected bool FileHasExtension(string value, ref ValidationResult result, string fieldCaption, params string[] validExtensions)
        {
            // The extension is lowercased and its dot removed, e.g. "Report.CSV" gives "csv"; a
            // name with no extension gives "".
            var extension = Path.GetExtension(value).ToLower().Replace(".", string.Empty);

            // Each allowed extension is lowercased too, so the match ignores case; list them
            // without the dot, e.g. "csv", "xlsx".
            if (!validExtensions.Any(e => e.ToLower() == extension))
            {
                result = new ValidationResult(false, string.Format("{0} file does not appear to be a valid type. This file must be one of the following types: {1}", fieldCaption, string.Join(", ", validExtensions)));
                return false;
            }

            return true;
        }
    }
}
