/*
 * Shared helpers for the mail transports. PrepareMessage fills a MailMessage with sender,
 * recipients, attachments and priority, and adds inline images found in a work folder.
 * ConvertMessageToBase64 serializes that message as base64 MIME text, which the Graph transport
 * posts. SetWorkPath sets the folder that the image lookup reads, so it must be called before
 * PrepareMessage for cid images to be attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Mail;
using System.Text;
using MimeKit;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    static class MessageUtilities
    {
        /// <summary>
        /// Stays null until SetWorkPath is called, and while it is null no cid images are attached.
        /// </summary>
        static string imageWorkingPath = null;
        internal static void SetWorkPath(string path)
        {
            imageWorkingPath = path;
        }


        /// <summary>
        /// Configure the supplied MailMessage
        /// </summary>
        /// <param name="senderAddress"></param>
        /// <param name="senderDisplay"></param>
        /// <param name="recipientsTo"></param>
        /// <param name="recipientsCC"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="priority"></param>
        /// <param name="attachments"></param>
        /// <param name="message"></param>
        /// <exception cref="Exception"></exception>
        internal static void PrepareMessage(string senderAddress, string senderDisplay, string recipientsTo, string recipientsCC, string subject, string body, string priority, List<SMTPAttach> attachments, MailMessage message)
        {
            // An empty display name falls back to the bare address; MailAddress throws on a null
            // or malformed address.
            if (string.IsNullOrEmpty(senderDisplay))
                message.From = new MailAddress(senderAddress);
            else
                message.From = new MailAddress(senderAddress, senderDisplay);
            message.Subject = subject;
            message.IsBodyHtml = true;
            message.Body = body;

            if (!string.IsNullOrEmpty(recipientsTo))
                message.To.Add(recipientsTo.Replace(';', ','));

            if (!string.IsNullOrEmpty(recipientsCC))
                message.CC.Add(recipientsCC.Replace(';', ','));

            if (attachments != null)
            {
                foreach (SMTPAttach a in attachments)
                {
                    // Each attachment reads from a memory stream over its bytes and is named with
                    // DesiredFilename; disposing the MailMessage disposes the attachments too.
                    var attachment = new Attachment(new MemoryStream(a.BinaryContent), a.DesiredFilename);
                    message.Attachments.Add(attachment);
                }
            }

            // Do the inline image processing
            var doc = (mshtml.IHTMLDocument2)new mshtml.HTMLDocument();
            // The body is loaded into an MSHTML COM document so that its img elements can be
            // enumerated.
            doc.write(new object[] { body });
            foreach (mshtml.IHTMLElement element in doc.images)
            {
                string src = element.getAttribute("src");

                // For src "cid:logo", the first file matching "Cid-logo.*" in the work folder is
                // attached with Content-Id "logo". With no work folder or no matching file, the
                // image is not attached.
                string[] found = src.StartsWith("cid:") && imageWorkingPath != null ? Directory.GetFiles(imageWorkingPath, "Cid-" + src.Substring(4) + ".*") : new string[0];
                if (found.Length > 0)
                {
                    // The image file is attached with the text after "cid:" as its Content-Id, so
                    // the body's cid reference matches it.
                    var inlineImage = new Attachment(found[0]);
                    inlineImage.ContentId = src.Substring(4);
                    message.Attachments.Add(inlineImage);
                }
            }

            // "L" gives low priority and "H" gives high; any other value, including the null
            // passed by the Test methods, gives normal.
            switch (priority)
            {
                case "L":
                    message.Priority = MailPriority.Low;
                    break;
                case "H":
                    message.Priority = MailPriority.High;
                    break;
                default:
                    message.Priority = MailPriority.Normal;
                    break;
            }
        }

        /// <summary>
        /// Converts the MailMessage to a MimeKit message and writes the whole MIME text, headers
        /// and attachments included, to memory. It then base64-encodes the bytes into text/plain
        /// content.
        /// </summary>
        internal static StringContent ConvertMessageToBase64(MailMessage message)
        {
            string base64String;
            using (var mimeMessage = MimeKit.MimeMessage.CreateFromMailMessage(message))
            {
                using (var stream = new MemoryStream())
                {
                    mimeMessage.WriteTo(stream);
                    stream.Position = 0;  // Reset the stream position
                    base64String = Convert.ToBase64String(stream.ToArray());
                }
            }

            // Create the StringContent with Base64-encoded content
            return new StringContent(base64String, Encoding.UTF8, "text/plain");

        }
    }
}
