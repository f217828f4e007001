namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Mail server settings: the transport (SMTP or MSGraph), its server details and the test addresses.
    /// </summary>
    public class MailServerSettingsModel
    {
        public string ServerType { get; set; }
        public string MSGraphTenantId { get; set; }
        public string MSGraphAppId { get; set; }
        public string MSGraphClientSecret { get; set; }
        public string SmtpServerName { get; set; }
        public int SmtpPortNumber { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpUseSSL { get; set; }
        public string TestFromEmailAddress { get; set; }
        public string TestToEmailAddress { get; set; }
    }
}
