/*
 * Asks the helper for the users of the configured Windows domain group. It reads
 * DomainGroupSetting from the "Opera.Security" settings and fails with a message if the setting is
 * empty. Otherwise it sends a fresh NamedStrings message holding only that setting, and the
 * caller's details are ignored. Any exception is logged and turned into a generic failed reply.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.GetDomainGroupUsers
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.GetDomainGroupUsers",
            Description = "",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Opera",
            AllowRunModes = "Sync",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_GetDomainGroupUsers : IServerCommand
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
                    result.MessageText = "Domain Group is not set.";
                    result.Success = false;
                    return result;
                }

                NamedStringsMessage message = new NamedStringsMessage();
                message.AddItem("DomainGroupSetting", domainGroupSetting);
                // The helper call runs on a copy of the header whose CommandName is set explicitly
                // to "Perm.GetDomainGroupUsers".
                CommonRequestHeader tempHeader = header.MakeCopy();
                tempHeader.CommandName = "Perm.GetDomainGroupUsers";
                // The helper's reply is returned as is, so its Success and text replace the
                // defaults set above.
                return CommandsManager.CallHelper(tempHeader, message, coreObjects);
            }
            catch (Exception exc)
            {
                result.Success = false;
                // The caller only sees this fixed text; the real exception goes to the log.
                result.MessageText = "Failed to update windows domain user";
                coreObjects.Logging.WriteError(result.MessageText, exc);
                return result;
            }
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
