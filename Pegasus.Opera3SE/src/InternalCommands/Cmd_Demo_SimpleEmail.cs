/*
 * Sends an email built from the To, Subject, Body and optional Attachment strings of a
 * named-strings request, and returns the messaging service's result. With no attachment it sends
 * plain mail. With one, it resolves the name under the Opera temp folder and rejects it if the
 * folder check fails; otherwise it reads the file and sends its bytes with the bare file name. In
 * Async run mode it also reports the outcome as a progress message.
 */
using System.ComponentModel.Composition;
using System.IO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.ServerFiles;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "Demo.SimpleEmail",
                    Description       = "Email demo for client testing",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "*",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_Demo_SimpleEmail : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage() { Success = true };

            var msg        = details as NamedStringsMessage;
            string address = msg.GetItem("To");
            string subject = msg.GetItem("Subject");
            string body    = msg.GetItem("Body");
            string attach  = msg.GetItem("Attachment");

            if (string.IsNullOrEmpty(attach))
            {
                result = coreObjects.ExternalMessaging.SendEmail(address, subject, body);
            }
            else
            {
                // The attachment must be a file in the Opera temp folder (a plain name is a file there).
                string tempPath = coreObjects.Databases.GetOperaTempPath();
                // Path.Combine returns attach unchanged when attach is already rooted, so the
                // folder check below decides in every case; "report.pdf" becomes the temp path
                // plus "report.pdf".
                attach = Path.Combine(tempPath, attach);
                if (!ServerFileUtils.IsInsideFolder(tempPath, attach))
                {
                    // The rejection is returned as a failed result rather than thrown, so an Async
                    // caller still gets a progress message.
                    result = new SimpleMessage() { Success = false, MessageText = "The attachment is not in the Opera temp folder" };
                }
                else
                {
                    byte[] attachmentData = File.ReadAllBytes(attach);
                    // Only the bare file name goes to the recipient; the server's folder path is
                    // not sent.
                    string filename       = Path.GetFileName(attach);

                    result = coreObjects.ExternalMessaging.SendEmail(address, subject, body, attachmentData, filename);
                }
            }

            // The comparison is case-sensitive, so only the exact string "Async" triggers the
            // progress report.
            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
