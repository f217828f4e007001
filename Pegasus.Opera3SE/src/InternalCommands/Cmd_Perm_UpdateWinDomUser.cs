/*
 * Links an Opera user id to a Windows domain user. It builds the same two-part message as
 * Cmd_Perm_SaveUsersAndRoles and routes it to the helper as Perm.SaveUsersAndRoles. Parameters go
 * in the first part, and a UserRolesMessage with Action "savewindomuser" goes in the second. The
 * domain group setting, UserId and WinDomUser must all be non-empty. Each missing value throws
 * inside the try, so the caller gets a generic failure and the specific reason is only logged.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.UpdateWinDomUser
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.UpdateWinDomUser",
            Description = "",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Core",
            AllowRunModes = "Sync",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_UpdateWinDomUser : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = true;
            try
            {
                var domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
                // The check throws rather than returning, so the reason reaches the log through
                // the catch below.
                if (String.IsNullOrEmpty(domainGroupSetting))
                {
                    throw new Exception("DomainGroupSetting must be set.");
                }
                // A details object that is not a NamedStringsMessage leaves message null. The next
                // line then throws, and the catch turns that into the generic failure.
                NamedStringsMessage message = details as NamedStringsMessage;
                var userId = message.GetItem("UserId");
                var winDomUser = message.GetItem("WinDomUser");
                if (String.IsNullOrEmpty(userId))
                {
                    throw new Exception("userId must be provided.");
                }
                if (String.IsNullOrEmpty(winDomUser))
                {
                    throw new Exception("windomuser must be provided.");
                }

                MultiPartMessage multiPart = new MultiPartMessage();
                MultiPartMessage.Part part1 = default(MultiPartMessage.Part);
                MultiPartMessage.Part part2 = default(MultiPartMessage.Part);

                NamedStringsMessage param = new NamedStringsMessage();
                param.AddItem("DomainGroupSetting", domainGroupSetting);
                param.AddItem("UserId", userId);
                param.AddItem("WinDomUser", winDomUser);

                // The payload carries only the action. The user id and domain user travel in the
                // parameter part.
                UserRolesMessage payload = new UserRolesMessage();
                payload.Action = "savewindomuser";
                part2.CommandName = "UserRolesMessageCommand";
                part2.Details = payload;

                part1.CommandName = "ParamCommand";
                part1.Details = param;

                multiPart.Parts.Add(part1);
                multiPart.Parts.Add(part2);

                CommonRequestHeader tempHeader = header.MakeCopy();
                // Renaming the copied header makes the helper treat this as a users-and-roles save
                // carrying the savewindomuser action.
                tempHeader.CommandName = "Perm.SaveUsersAndRoles";
                return CommandsManager.CallHelper(tempHeader, multiPart, coreObjects);
            }
            catch (Exception exc)
            {
                result.Success = false;
                result.MessageText = "Failed to update windows domain user";
                coreObjects.Logging.WriteError(result.MessageText, exc);
                return result;
            }
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
