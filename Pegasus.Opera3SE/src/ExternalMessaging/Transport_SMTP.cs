using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using Pegasus.Opera3SE.Logging;
using Utils = Pegasus.Opera3SE.Utils;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    /// <summary>
    /// Sends mail over SMTP with settings read from the SMTP configuration group. Each send creates
    /// a new client.
    /// </summary>
    public class Transport_SMTP : IDisposable, ITransport
    {
        private const string SettingGroup = "SMTP";
        private const string SettingItemServerName = "ServerName";
        private const string SettingItemPort = "Port";
        private const string SettingItemUserName = "UserName";
        private const string SettingItemPassword = "Password";
        private const string SettingItemSSL = "SSL";


        private SmtpClient client;

        /// <summary>
        /// Used by SendMessage and Test to Make a new SmtpClient if needed
        /// </summary>
        /// <returns></returns>
        private bool MakeClient()
        {
            var settingServerName = ConfigurationManager.GetSetting(SettingGroup, SettingItemServerName);
            if (string.IsNullOrEmpty(settingServerName))
                throw new Exception("No email server defined.");
            // A missing or non-numeric Port setting throws FormatException or
            // ArgumentNullException, which SendMessage catches.
            var settingPort = int.Parse(ConfigurationManager.GetSetting(SettingGroup, SettingItemPort));
            var settingUserName = ConfigurationManager.GetSetting(SettingGroup, SettingItemUserName);
            var settingPassword = ConfigurationManager.GetSetting(SettingGroup, SettingItemPassword);
            var settingSSL = Utils.IsTrue(ConfigurationManager.GetSetting(SettingGroup, SettingItemSSL));

            // UseDefaultCredentials is false, so a blank user name means the server is used
            // without authentication.
            client = new SmtpClient(settingServerName, settingPort) { EnableSsl = settingSSL, UseDefaultCredentials = false };

            if (!string.IsNullOrEmpty(settingUserName))
                client.Credentials = new NetworkCredential(settingUserName, settingPassword);

            return client != null;
        }

        /// <summary>
        /// Send an email message (nominally to the connected org)
        /// </summary>
        /// <param name="senderAddress">This is the address that will appear as sender</param>
        /// <param name="senderDisplay">This is the name that will appear as the sender display name</param>
        /// <param name="recipientsTo">A string of recipients names (and if) with semicolon delimiter</param>
        /// <param name="recipientsCC">A string of recipients names (and if) with semicolon delimiter</param>
        /// <param name="subject">Message subject string</param>
        /// <param name="body">Message body string, HTML formatted if fancy</param>
        /// <param name="priority">Message priority defined as simple character flags</param>
        /// <param name="attachments">Message attachments defined as SMTPAttach struct</param>
        public SimpleMessage SendMessage(string senderAddress, string senderDisplay, string recipientsTo, string recipientsCC,
                                          string subject, string body, string priority, List<SMTPAttach> attachments)
        {
            var result = new SimpleMessage() { Success = false };

            try
            {
                // Building m checks the sender address early; an invalid address throws into the
                // catch before any message is built.
                MailAddress m = (string.IsNullOrEmpty(senderDisplay))
                                        ? new MailAddress(senderAddress)
                                        : new MailAddress(senderAddress, senderDisplay);

                using (MailMessage message = new MailMessage())
                {
                    MessageUtilities.PrepareMessage(senderAddress, senderDisplay, recipientsTo, recipientsCC, subject, body, priority, attachments, message);

                    if (MakeClient())
                    {
                        client.Send(message);
                        // The client is destroyed only after a successful send; when Send throws,
                        // the field keeps the client until the next MakeClient replaces it.
                        DestroyClient();
                        result.Success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingManager.Log().WriteError("Transport SMTP. Error while sending message", ex);
                result.MessageText = string.Empty;
                while (ex != null)
                {
                    result.MessageText += ex.Message +
                                          (ex.Message.EndsWith(".") ? " " : ". ");
                    ex = ex.InnerException;
                }
            }
            LoggingManager.Log().WriteTrace(string.Format("Transport SMTP. Sent ({0},{1})", result.Success, result.MessageText));
            return result;
        }

        /// <summary>
        /// Attempt to send a one line test message.
        /// </summary>
        /// <param name="senderAddress">The From: email address</param>
        /// <param name="senderDisplay">The From: email adress alias</param>
        /// <param name="subject">The email subject</param>
        /// <param name="recipient">The recipient email address</param>
        /// <param name="body">The email body text</param>
        public SimpleMessage Test(string correlationId, string senderAddress, string senderDisplay, string subject, string recipient,
                                  string body, Dictionary<string,string> settings)
        {
            var result = new SimpleMessage() { Success = false };

            try
            {
                // All five keys must be present. SSL must parse as "true" or "false", unlike
                // SendMessage, which uses Utils.IsTrue.
                var settingServerName = settings[SettingItemServerName];
                var settingPort = int.Parse(settings[SettingItemPort]);
                var settingUserName = settings[SettingItemUserName];
                var settingPassword = settings[SettingItemPassword];
                var settingSSL = bool.Parse(settings[SettingItemSSL]);

                if (string.IsNullOrEmpty(settingServerName))
                    throw new Exception("No email server defined.");

                using (SmtpClient c = new SmtpClient(settingServerName, settingPort) { UseDefaultCredentials = false })
                {
                    if (!string.IsNullOrEmpty(settingUserName))
                        c.Credentials = new NetworkCredential(settingUserName, settingPassword);

                    c.EnableSsl = settingSSL;

                    // This message is not disposed, unlike in SendMessage.
                    MailMessage message = new MailMessage();

                    MessageUtilities.PrepareMessage(senderAddress, senderDisplay, recipient, null, subject, body, null, null, message);
          
                    c.Send(message);

            result.Success = true;
                }
            }
            catch (Exception ex)
            {
                LoggingManager.Log().WriteError(correlationId, "Transport SMTP. Error while testing SMTP settings", ex);
                result.MessageText = string.Empty;
                while (ex != null)
                {
                    result.MessageText += ex.Message +
                                          (ex.Message.EndsWith(".") ? " " : ". ");
                    ex = ex.InnerException;
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns true; the client is disposed and cleared so the next send builds a new
        /// one.
        /// </summary>
        public bool DestroyClient()
        {
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
            return true;
        }

        /// <summary>
        /// Dispose and Reset drop the reference without disposing the client.
        /// </summary>
        void IDisposable.Dispose()
        {
            client = null;
        }

        public void Reset()
        {
            client = null;
        }
    }
}
