/*
 * Resends external messages that were created earlier. The BatchesAndReferences item is split on
 * '|' into a list, the whole list is passed to ExternalMessagingManager.ResendMessages, and the
 * SimpleMessage it gives back is returned; in Async mode it is also reported as progress.
 */
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.ExternalMessaging;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand)),
    ServerCommand(
    Name = "EM.ResendMessages",
    Description = "Resend external messages (e.g. Emails)",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]
    sealed internal class Cmd_EM_ResendMessages : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Each '|'-separated segment becomes one list entry, so "a|b|c" yields three entries.
            // Because Split is called without options, empty segments such as the middle one in
            // "a||b" are kept as empty strings.
            var value = (details as NamedStringsMessage).GetItem("BatchesAndReferences").Split(new char[] { '|' }).ToList();
            IMS.Messages.SimpleMessage result = ExternalMessagingManager.ResendMessages(value);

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
