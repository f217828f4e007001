/*
 * Forwards a request to give a migrated user company access to a helper command of the same name.
 * Execute checks that UserId, CompanyCodes and SystemNumber are all present and adds the
 * DomainGroupSetting value from the Opera.Security configuration. It passes the set to
 * CommandsManager.CallHelper under a copied header. Whatever message the helper returns is handed
 * straight back; only failures in this class produce the local SimpleMessage.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Utilities;
using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Perm.AssignMigratedUserToCompany",
        Description = "This command will assign user security for ever database user has been given access to.",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Perm_AssignMigratedUserToCompany : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            try
            {
                var DomainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
                var input = details as NamedStringsMessage;
                var UserId = input.GetItem("UserId");
                var CompanyCodes = input.GetItem("CompanyCodes");
                var SystemNumber = input.GetItem("SystemNumber");

                // Each check throws, so a null or empty value ends in the single logged failure
                // below. The name of the first missing item appears only in the logged exception.
                if (string.IsNullOrEmpty(UserId))
                {
                    throw new Exception("UserId must be provided.");
                }
                if (string.IsNullOrEmpty(CompanyCodes))
                {
                    throw new Exception("CompanyCodes must be provided.");
                }
                if (string.IsNullOrEmpty(SystemNumber))
                {
                    throw new Exception("SystemNumber must be provided.");
                }

                var parameters = new NamedStringsMessage();
                parameters.AddItem("DomainGroupSetting", DomainGroupSetting);
                // CompanyCodes is passed on unchanged under the key UserAccessCompanyCodes, so the
                // helper reads it by that name, not the input's.
                parameters.AddItem("UserAccessCompanyCodes", CompanyCodes);
                parameters.AddItem("SystemNumber", SystemNumber);
                parameters.AddItem("UserId", UserId);

                // Copying the header lets the helper call carry its own command name without
                // altering the caller's header.
                var newHeader = header.MakeCopy();
                newHeader.CommandName = "Perm.AssignMigratedUserToCompany";

                // The helper's result is returned as is, without a cast, so it may be any message
                // type. Exceptions thrown by the call are caught below.
                return CommandsManager.CallHelper(newHeader, parameters, coreObjects);
            }
            catch (Exception exception)
            {
                result.Success = false;
                result.MessageText = $"Failed to update user assigned to company.";

                coreObjects.Logging.WriteError(result.MessageText, exception);

                return result;
            }
        }

        public bool IsAvailable() => true;
    }
}
