/*
 * Handles the server command that creates outbound messages. The EMMessage's control XML, string
 * contents and binary contents are passed to ExternalMessagingManager.CreateMessages, and that
 * call's SimpleMessage is returned as the reply; in Async run mode it is also turned into a
 * progress update.
 */
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand)),
    ServerCommand(
    Name = "EM.CreateMessages",
    Description = "Create messages to be sent outside of Opera (e.g. Emails)",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "EMMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]
    sealed internal class Cmd_EM_CreateMessages : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            EMMessage message = details as EMMessage;
            IMS.Messages.SimpleMessage result = ExternalMessaging.ExternalMessagingManager.CreateMessages(message.ControlXML, message.ContentStrings, message.ContentBinaries);

            // In Async mode the caller follows the outcome through the command status, so Success
            // and the message text are copied from result, with Failed set to the inverse of
            // Success.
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
