namespace Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback
{
    /// <summary>
    /// The result of one company's migration: its tasks and messages (counted as for any task),
    /// under the company's name in the log file.
    /// </summary>
    public class MigrateCompanyResult : MigrateTaskResult
    {
        public char CompanyId { get; set; }

        public string CompanyName { get; set; }
    }
}
