/*
 * Forwards the request unchanged to CommandsManager.CallHelper and returns its reply, so the
 * deletion itself is done by the helper that CallHelper picks for this header.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.DeleteCompany",
        Description = "Delete an Opera Company database",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera,Core",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_DeleteCompany : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return CommandsManager.CallHelper(header, details, coreObjects); 
        }

        /// <summary>
        /// No runtime condition: the command is always offered.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }
    }
}
