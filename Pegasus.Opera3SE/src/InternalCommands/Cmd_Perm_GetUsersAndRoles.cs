/*
 * Passes the request straight to CommandsManager.CallHelper under the caller's own header and
 * returns the helper's reply. No domain group setting or validation is added here.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.GetUsersAndRoles
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.GetUsersAndRoles",
            Description = "Get all users and their role mapping",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Core",
            AllowRunModes = "Sync",
            AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_GetUsersAndRoles : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // There is no try/catch, so any exception from the helper reaches the caller of
            // Execute.
            return CommandsManager.CallHelper(header, details, coreObjects);
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
