/*
 * Passes changes to an Opera user's companies or domain name on to the helper as
 * Perm.UserProfileChanged, so database security can be updated. It does nothing and reports
 * success when no domain group is configured. It does the same when WinDomUser and both company
 * lists are empty. UserId is required; if it is missing, the resulting exception is logged and the
 * caller gets a generic failure. In Async mode, the helper's result is also sent as progress.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.UserProfileChanged
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.UserProfileChanged",
            Description = "This method is called by opera when a company is added or removed from a user or when a user domain name has changed",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "Opera",
            AllowRunModes = "Sync,Async",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_UserProfileChanged : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = true;
            try
            {
                var domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
                if (String.IsNullOrEmpty(domainGroupSetting))
                {
                    // if no domain group is assigned, just return success
                    return result;
                }
                // If details is not a NamedStringsMessage, message is null and the next line
                // throws into the catch. Missing items come back null.
                NamedStringsMessage message = details as NamedStringsMessage;
                var userId = message.GetItem("UserId");
                var winDomUser = message.GetItem("WinDomUser");
                var assignedCompanies = message.GetItem("AssignedCompanies");
                var unassignedCompanies = message.GetItem("UnassignedCompanies");
                // This value is forwarded under the key "DomainUserNameChanged", not under the
                // name it was read with.
                var isDomainUserNameChanged = message.GetItem("IsDomainUserNameChanged");
                var oldDomainUserName = message.GetItem("OldDomainUserName");
                if (String.IsNullOrEmpty(userId))
                {
                    throw new Exception("userId must be provided.");
                }
                // if windomuser and the companies to be assigned/unassigned are all empty
                if (String.IsNullOrEmpty(winDomUser)
                    && String.IsNullOrEmpty(assignedCompanies)
                    && String.IsNullOrEmpty(unassignedCompanies))
                {
                    // nothing to do here
                    return result;
                }

                // All seven values are forwarded even when some are null or empty. Only the check
                // above requires at least one of WinDomUser, AssignedCompanies or
                // UnassignedCompanies.
                NamedStringsMessage param = new NamedStringsMessage();
                param.AddItem("DomainGroupSetting", domainGroupSetting);
                param.AddItem("UserId", userId);
                param.AddItem("WinDomUser", winDomUser);
                param.AddItem("AssignedCompanies", assignedCompanies);
                param.AddItem("UnassignedCompanies", unassignedCompanies);
                param.AddItem("DomainUserNameChanged", isDomainUserNameChanged);
                param.AddItem("OldDomainUserName", oldDomainUserName);

                CommonRequestHeader tempHeader = header.MakeCopy();
                tempHeader.CommandName = "Perm.UserProfileChanged";
                // The default success result is replaced by the helper's reply.
                result = CommandsManager.CallHelper(tempHeader, param, coreObjects) as SimpleMessage;
                // Progress is sent only on this path. The early returns and the exception path
                // return to the caller without any progress message.
                if (header.RunMode == "Async")
                {
                    coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
                }
                return result;
            }
            catch (Exception exc)
            {
                result.Success = false;
                // This text is specific to this command; the cause is only in the log.
                result.MessageText = "Failed to update user database security";
                coreObjects.Logging.WriteError(result.MessageText, exc);
                return result;
            }
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
