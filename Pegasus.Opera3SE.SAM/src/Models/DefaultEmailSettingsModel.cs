namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Default email addresses and the failed task email settings (flags held as 0/1).
    /// </summary>
    public class DefaultEmailSettingsModel
    {
        public string FromEmailAddress { get; set; }
        public string FromEmailName { get; set; }
        public string ToEmailAddress { get; set; }
        public int EnableEmail { get; set; }
        public string ToSendEmailAddress { get; set; }
        public int AttachLogToEmail { get; set; }
        public int MaxLogSize { get; set; }
        public int MarkasHighPriority { get; set; }
    }
}
