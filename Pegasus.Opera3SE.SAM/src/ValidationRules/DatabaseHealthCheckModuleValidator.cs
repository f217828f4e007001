/*
 * Fails only when the bound flag is false and the module list is empty, giving "At least one
 * module must be selected".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public class DatabaseHealthCheckModuleValidator : BaseHelperValidator
    {
        public List<string> Modules { private set; get; }
		public DatabaseHealthCheckModuleValidator(List<string> selectedModules)
		{
            // Stores the caller's list reference, so modules added or removed later are seen on
            // the next Validate.
            Modules = selectedModules;
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsBool = Convert.ToBoolean(value);
            var result = new ValidationResult(true, string.Empty);

            if (!valueAsBool && Modules.Count == 0)
            {
                result = new ValidationResult(false, "At least one module must be selected");
            }

            return result;
        }
	}
}
