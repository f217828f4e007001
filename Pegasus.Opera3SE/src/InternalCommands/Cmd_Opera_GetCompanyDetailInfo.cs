/*
 * Passes the header, details and core objects unchanged to CommandsManager.CallHelper and returns
 * its message as is. Unlike its neighbours, it allows every user type ("*") and sends no progress
 * message of its own.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.GetCompanyDetailInfo",
                   Description = "Get an Opera company detail information",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "*",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_GetCompanyDetailInfo : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return CommandsManager.CallHelper(header, details, coreObjects);
        }
        /// <summary>
        /// Implemented explicitly, so it is reachable only through IServerCommand; it always
        /// reports the command as available.
        /// </summary>
        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
