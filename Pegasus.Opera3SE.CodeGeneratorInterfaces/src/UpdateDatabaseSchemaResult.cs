/*
 * Carries the outcome of a schema update back to its caller: a status of success, failure or
 * cancellation, plus a short summary log and a detailed log.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    public class UpdateDatabaseSchemaResult
    {
        public enum UpdateDatabaseSchemaResultStatus
        {
            Success,
            Failed,
            Cancelled,
            // Other names the callers use for the same outcomes.
            OK = Success,
            Failure = Failed,
            Error = Failed
        }

        public UpdateDatabaseSchemaResultStatus Status { get; set; }

        public string SummaryLog { get; set; }

        public string DetailedLog { get; set; }
    }
}
