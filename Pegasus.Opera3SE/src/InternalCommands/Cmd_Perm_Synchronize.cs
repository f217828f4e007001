/*
 * Asks the helper to assign database user security for users in the configured domain group. It
 * sends a fresh NamedStrings message holding only DomainGroupSetting under a copied header named
 * Perm.Synchronize. The helper's reply is returned, and any exception becomes a logged, generic
 * failed reply.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.Synchronize
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.Synchronize",
            Description = "This command will assign user security for ever database user has been given access to.",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Core",
            AllowRunModes = "Sync",
            AllowDetailTypes = "EmptyMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_Synchronize : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = true;
            try
            {
                // No emptiness check is made here, so an unset setting is forwarded as is.
                // Cmd_Perm_GetDomainGroupUsers fails early in that case instead.
                var domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");
                NamedStringsMessage message = new NamedStringsMessage();
                message.AddItem("DomainGroupSetting", domainGroupSetting);

                CommonRequestHeader tempHeader = header.MakeCopy();
                tempHeader.CommandName = "Perm.Synchronize";
                return CommandsManager.CallHelper(tempHeader, message, coreObjects);
            }
            catch (Exception exc)
            {
                result.Success = false;
                // The caller gets this fixed text; the cause is only in the log.
                result.MessageText = "Failed to update windows domain user";
                coreObjects.Logging.WriteError(result.MessageText, exc);
                return result;
            }
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
