/*
 * Relays a user soft delete or undelete to a helper command of the same name, so the user's
 * database security can follow the change. Execute reads UserId and IsUserDeleted from the request
 * and adds the DomainGroupSetting value from the Opera.Security configuration. It passes both to
 * CommandsManager.CallHelper under a copied header, returns the helper's SimpleMessage and, for
 * Async runs, also sends it back as progress.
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
        Name = "Perm.UserStateChanged",
        Description = "User must be added / removed from Database Security when soft (un)delete takes place",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Cmd_Perm_UserStateChanged : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            try
            {
                var DomainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
                var input = details as NamedStringsMessage;
                var UserId = input.GetItem("UserId");
                // bool.Parse accepts only "True" or "False" in any letter case. A missing or other
                // value throws here, before the UserId check, and ends in the generic failure
                // below.
                var IsUserDeleted = bool.Parse(input.GetItem("IsUserDeleted"));

                if (string.IsNullOrEmpty(UserId))
                {
                    throw new Exception("userId must be provided.");
                }

                var parameters = new NamedStringsMessage();
                parameters.AddItem("DomainGroupSetting", DomainGroupSetting);
                parameters.AddItem("UserId", UserId);
                parameters.AddItem("IsUserDeleted", IsUserDeleted.ToString());

                // The header is copied so the helper call can carry its own command name. The
                // caller's header stays unchanged and is still used below for RunMode and
                // progress.
                var newHeader = header.MakeCopy();
                newHeader.CommandName = "Perm.UserStateChanged";

                result = CommandsManager.CallHelper(newHeader, parameters, coreObjects) as SimpleMessage;

                // Progress is sent only on this path; an exception caught below returns without
                // any progress message.
                if (header.RunMode == "Async")
                {
                    coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
                }

                return result;
            }

            catch (Exception exception)
            {
                // Every failure, whether a missing UserId, a malformed flag or an error from the
                // helper, is reported with this same text. The detail goes only to the error log.
                result.Success = false;
                result.MessageText = $"Failed to update user database security";

                coreObjects.Logging.WriteError(result.MessageText, exception);

                return result;
            }
        }

        public bool IsAvailable() => true;
    }
}
