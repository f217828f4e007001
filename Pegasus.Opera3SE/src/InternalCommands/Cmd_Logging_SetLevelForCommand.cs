/*
 * Applies a batch of name and value pairs from a NamedStringsMessage to LoggingManager's map.
 * Pairs that carry a value are added and pairs that arrive empty are removed; the command accepts
 * any user type and run mode but only ClientDLL callers.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "Logging.SetLevelForCommand",
                    Description       = "Adjust logging level per command",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "*",
                    AllowRunModes     = "*",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_Logging_SetLevelForCommand : IServerCommand
    {
        #region IServerCommand Members

        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var msg = details as NamedStringsMessage;
            // Pairs are applied in message order, and the reply is success regardless of how many
            // were sent, including none.
            foreach (NamedStringsMessage.NamedString ns in msg.NamedStrings)
            {
                // A null or empty value is the signal to drop the name from the map rather than
                // store an empty entry.
                if (string.IsNullOrEmpty(ns.ItemValue))
                {
                    LoggingManager.RemoveFromMap(ns.ItemName);
                }
                else
                {
                    LoggingManager.AddToMap(ns.ItemName, ns.ItemValue);
                }
            }

            return new SimpleMessage() { Success = true };
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
