using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Lists the core database and every data repository with its SQL Server details; the work is
    /// done by the Config.GetDatabaseInfo helper.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetDatabaseInfo",
                  Description = "Get information on the databases",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "EmptyMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetDatabaseInfo : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return CommandsManager.CallHelper(header, details, coreObjects);
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }
}
