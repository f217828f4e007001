/*
 * Checks one of three credential fields, chosen by the GraphField passed to the constructor. The
 * client secret must be entered and be at least 8 characters; the tenant and client IDs must be
 * entered and parse as a GUID.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public enum GraphField
    {
        TenantId = 0,
        ClientId = 1,
        ClientSecret = 2
    }


    public class GraphFieldValidator : BaseHelperValidator
    {
        private readonly GraphField fieldType;

        public GraphFieldValidator(GraphField fieldType)
        {
            this.fieldType = fieldType;
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueAsString = Convert.ToString(value);

            var result = new ValidationResult(true, string.Empty);

            switch (fieldType)
            {
                case GraphField.ClientSecret:
                {
                    // The length test runs only after TextHasAValue succeeds, so an empty secret
                    // keeps its "must be entered" message; "abc1234" (7 characters) fails.
                    if (TextHasAValue(valueAsString, ref result, "Client Secret") && valueAsString.Length < 8)
                    {
                        result = new ValidationResult(false, "Client Secret must be at least 8 characters long");
                    }

                    break;
                }

                default:
                {
                    // TenantId and ClientId land here and use the enum name as caption, e.g.
                    // "ClientId must be a valid GUID."; Guid.TryParse accepts hyphenated, braced
                    // or plain 32-digit forms.
                    if (TextHasAValue(valueAsString, ref result, fieldType.ToString()) && !Guid.TryParse(valueAsString, out _))
                    {
                        result = new ValidationResult(false, $"{fieldType} must be a valid GUID.");
                    }

                    break;
                }
            }

            return result;
        }
    }
}
