/*
 * Registers Opera.SaveCompanyDetailInfo, open to every user type, and passes its whole execution
 * to CommandsManager.CallHelper with the request unchanged. The command does no checks or result
 * shaping of its own and is always reported as available.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
    Name = "Opera.SaveCompanyDetailInfo",
    Description = "Save an Opera company detail information",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_SaveCompanyDetailInfo : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return CommandsManager.CallHelper(header, details, coreObjects);
        }

        bool IServerCommand.IsAvailable() => true;
    }
}
