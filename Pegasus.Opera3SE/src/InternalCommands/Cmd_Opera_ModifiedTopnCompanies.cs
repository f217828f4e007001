/*
 * Registers Opera.ModifiedTopnCompanies, open to every user type, and hands its whole execution to
 * CommandsManager.CallHelper with the header, details and core objects unchanged. The command adds
 * no checks or result shaping of its own and reports itself as always available.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Opera.ModifiedTopnCompanies",
        Description = "Get the list of top modified opera companies",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "*",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_ModifiedTopnCompanies : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return CommandsManager.CallHelper(header, details, coreObjects);
        }
        bool IServerCommand.IsAvailable() => true;
    }

}
