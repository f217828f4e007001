using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the pending mail server
    /// </summary>
    public interface ICoreExternalMessaging
    {
        /// <summary>
        /// Send an email to the specified user
        /// </summary>
        /// <param name="toAddress"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        SimpleMessage SendEmail(string toAddress, string subject, string body);

        /// <summary>
        /// Send an email to the specified user, with an optional file attachment
        /// </summary>
        /// <param name="toAddress"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachmentContent"></param>
        /// <param name="attachmentName"></param>
        SimpleMessage SendEmail(string toAddress, string subject, string body, byte[] attachmentContent, string attachmentName);
    }
}
