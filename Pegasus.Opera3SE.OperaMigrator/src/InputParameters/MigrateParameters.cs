/*
 * Groups the source, destination and option parameters and validates them together inside one
 * logged feedback task.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;

namespace Pegasus.Opera3SE.OperaMigrator.InputParameters
{
    public class MigrateParameters
    {
        // Methods
        internal bool Validate()
        {
            bool isValid = true;

            FeedbackHandler.LogTaskStart("Validating parameters");

            // Validate is placed before && so every part runs and logs its own errors even after
            // an earlier part has failed; swapping the operands would skip the later checks.
            isValid = this.Source.Validate() && isValid;
            isValid = this.Destination.Validate() && isValid;
            isValid = this.Options.Validate() && isValid;

            if (isValid)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "All parameters seem to be valid");
            }

            FeedbackHandler.LogTaskEnd();

            return isValid;
        }

        // Properties
        public SourceMigrateParameters Source { get; internal set; } = new SourceMigrateParameters();
        public DestinationMigrateParameters Destination { get; internal set; } = new DestinationMigrateParameters();
        public MigrateOptionParameters Options { get; internal set; } = new MigrateOptionParameters();
    }
}
