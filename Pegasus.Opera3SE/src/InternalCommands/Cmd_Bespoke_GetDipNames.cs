/*
 * Returns a comma-separated list of the entries CommandsManager gives for the "*dips*" pattern, in
 * MessageText with Success always true. The request details are never read, so an empty message is
 * accepted. No exception is caught here, so a failure in the lookup propagates before any progress
 * message is sent.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Modules;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.GetDipNames", Description = "Get names of all subclassable DIPs.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_GetDipNames : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };

            // string.Join gives an empty string when the list has no entries.
            result.MessageText = string.Join(",", CommandsManager.GetCommandInfoForDit("*dips*"));

            // Send notification message

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, 
                    new ProgressMessage
                    {
                        Success = result.Success,
                        Failed = !result.Success,
                        MessageText1 = result.MessageText
                    }, false);
            }

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
