/*
 * Wraps the caller's UserRolesMessage in a two-part message and sends it to the helper under the
 * caller's header. The first part, "ParamCommand", carries the current DomainGroupSetting. The
 * second, "UserRolesMessageCommand", carries the original details. Cmd_Perm_UpdateWinDomUser
 * builds the same two parts in the same order.
 */
using System.Data.Odbc;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.SaveUsersAndRoles
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.SaveUsersAndRoles",
            Description = "Saves all users and their role mapping",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Core",
            AllowRunModes = "Sync",
            AllowDetailTypes = "UserRolesMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_SaveUsersAndRoles : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            MultiPartMessage multiPart = new MultiPartMessage();
            MultiPartMessage.Part part1 = default(MultiPartMessage.Part);
            MultiPartMessage.Part part2 = default(MultiPartMessage.Part);

            part2.CommandName = "UserRolesMessageCommand";
            // The caller's details are passed on as the second part without being read or checked.
            part2.Details = details;

            // The setting is forwarded even when empty or null. There is no check here, unlike
            // UpdateWinDomUser.
            var domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");

            NamedStringsMessage param = new NamedStringsMessage();
            param.AddItem("DomainGroupSetting", domainGroupSetting);

            part1.CommandName = "ParamCommand";
            part1.Details = param;

            // Parts are added parameters first, payload second.
            multiPart.Parts.Add(part1);
            multiPart.Parts.Add(part2);

            return CommandsManager.CallHelper(header, multiPart, coreObjects);
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
