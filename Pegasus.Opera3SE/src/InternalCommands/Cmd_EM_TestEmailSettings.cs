/*
 * Tests email transport settings by sending one message built from the request's named strings.
 * The Transport item chooses between SMTP and MSGraph, and each of these gathers its own settings
 * into a dictionary alongside Transport. The chosen ITransport's Test call, tagged with the
 * header's correlation id, then produces the result. An unrecognised transport skips the test and
 * yields a failure message. In Async mode the outcome is also reported as progress.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.ExternalMessaging;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand)),
    ServerCommand(
    Name = "EM.TestEmailSettings",
    Description = "Create messages to be sent outside of Opera (e.g. Emails)",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]
    sealed internal class Cmd_EM_TestEmailSettings : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage message = details as NamedStringsMessage;

            string senderAddress = message.GetItem("SenderAddress");
            string senderDisplay = message.GetItem("SenderDisplay");
            string subject = message.GetItem("Subject");
            string recipient = message.GetItem("Recipient");
            string body = message.GetItem("Body");

            // Transport is stored first, so the switch reads it from the same dictionary that is
            // later handed to Test; each case then adds only the keys its own transport needs.
            Dictionary<string, string> settings = new Dictionary<string, string>() { { "Transport", message.GetItem("Transport") } };
            SimpleMessage result = new SimpleMessage() { Success = true };

            ITransport transport = null;

            switch (settings["Transport"])
            {
                case "SMTP":
                    transport = new Transport_SMTP();
                    settings.Add("ServerName", message.GetItem("ServerName"));
                    // Here the request item names differ from the setting keys: ServerPort,
                    // ServerUserName, ServerPassword and ServerSSL are stored as Port, UserName,
                    // Password and SSL.
                    settings.Add("Port", message.GetItem("ServerPort"));
                    settings.Add("UserName", message.GetItem("ServerUserName"));
                    settings.Add("Password", message.GetItem("ServerPassword"));
                    settings.Add("SSL", message.GetItem("ServerSSL"));
                    break;
                case "MSGraph":
                    transport = new Transport_MSGraph();
                    settings.Add("TenantId", message.GetItem("TenantId"));
                    settings.Add("AppId", message.GetItem("AppId"));
                    settings.Add("ClientSecret", message.GetItem("ClientSecret"));
                    break;
                // Any other value, including a null Transport item, lands here. Transport stays
                // null, so no test is attempted and result keeps this failure.
                default:
                    result.Success = false;
                    result.MessageText = ("*Unknown transport for emails");
                    break;
            }

            if (transport != null)
            {
                result = transport.Test(header.CorrelationId, senderAddress, senderDisplay, subject, recipient, body, settings);
            }

            if (header.RunMode == "Async")
            {
                // update command status with the progress details
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
            }

            return result;
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
