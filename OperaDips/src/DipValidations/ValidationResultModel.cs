/*
 * Holds a pass or fail flag plus a message; a new instance means failure with an empty message
 * until set.
 */
namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class ValidationResultModel
    {
        public ValidationResultModel()
        {
            ValidationResult = false;
            ValidationMessage = string.Empty;
        }

        public bool ValidationResult { get; set; }
        public string ValidationMessage { get; set; }
    }
}
