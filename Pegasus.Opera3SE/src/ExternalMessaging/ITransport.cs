/*
 * Declares a disposable contract for outbound messages with three operations: Reset, a send that
 * takes sender, recipients, subject, body, priority and attachments, and a test send driven by a
 * correlation id and a settings dictionary, the two sends each returning a SimpleMessage.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    public interface ITransport : IDisposable
    {
        void Reset();

        SimpleMessage SendMessage(
          string senderAddress,
          string senderDisplay,
          string recipientsTo,
          string recipientsCC,
          string subject,
          string body,
          string priority,
          List<SMTPAttach> attachments);

        SimpleMessage Test(
            string correlationId,
            string senderAddress,
            string senderDisplay,
            string subject,
            string recipient,
            string body,
            Dictionary<string, string> settings);
    }
}
