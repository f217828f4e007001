/*
 * Renames an Opera system. It trims the requested SystemName and passes it, with the parsed
 * SystemNumber, to the configuration manager, whose SimpleMessage becomes the reply. In Async mode
 * that result is also sent as a final progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
    Name = "Opera.RenameSystem",
    Description = "Rename an Opera System",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "Opera,Core",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_RenameSystem : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage ret = new SimpleMessage();
            NamedStringsMessage request = details as NamedStringsMessage;

            // Both items are required: a missing SystemName throws at Trim, and a missing or
            // non-numeric SystemNumber throws in int.Parse.
            string systemName = request.GetItem("SystemName").Trim();
            int systemNumber = int.Parse(request.GetItem("SystemNumber"));

            // Success and message text come entirely from the configuration manager, which
            // replaces the empty message made above.
            ret = ConfigurationManager.Opera.RenameSystem(systemNumber, systemName);

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage()
                {
                    Success = ret.Success,
                    Failed = !ret.Success,
                    MessageText1 = ret.MessageText
                });
            }

            return ret;
        }

        public bool IsAvailable() => true;
    }

}
