/*
 * Forwards the request unchanged to CommandsManager.CallHelper and returns the helper's reply. The
 * helper supplies the CSV of tables the user may reach through XRL.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.GetXrlTablesForUser
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.GetXrlTablesForUser",
            Description = "Get CSV list of tables user can access through XRL",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "LoSec",
            AllowRunModes = "Sync",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false
        )]
    sealed internal class Cmd_Perm_GetXrlTablesForUser : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Header and details pass through untouched, and exceptions are not caught here.
            return CommandsManager.CallHelper(header, details, coreObjects);
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
