namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    /// <summary>
    /// Outcome of one schema update run, with a short and a full log of what was done.
    /// </summary>
    public class UpdateDatabaseSchemaResult
    {
        public enum UpdateDatabaseSchemaResultStatus
        {
            Success,
            Failed,
            Cancelled
        }

        public UpdateDatabaseSchemaResultStatus Status { get; set; }

        public string SummaryLog { get; set; }

        public string DetailedLog { get; set; }
    }
}
