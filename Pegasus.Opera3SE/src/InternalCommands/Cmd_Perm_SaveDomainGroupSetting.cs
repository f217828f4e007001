/*
 * Saves the Windows domain group used by the other Perm commands, but only after the helper
 * command Perm.CheckDomainGroup accepts it. Both Domain and Group must be non-empty, or the
 * command fails without calling the helper. The value is stored as a secure "Opera.Security"
 * setting in the form domain\group.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Perm.SaveDomainGroupSetting
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Perm.SaveDomainGroupSetting",
            Description = "Saves domain group setting if it is valid",
            Author = "Pegasus",
            AllowCallerRoles = "*",
            AllowUserTypes = "Core",
            AllowRunModes = "Sync",
            AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = true
        )]
    sealed internal class Cmd_Perm_SaveDomainGroupSetting : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage();
            NamedStringsMessage param = details as NamedStringsMessage;
            // If details is not a NamedStringsMessage, param is null and both values become null,
            // which fails the check below.
            var domain = param?.GetItem("Domain");
            var group = param?.GetItem("Group");
            if (String.IsNullOrEmpty(domain) || String.IsNullOrEmpty(group))
            {
                result.Success = false;
                result.MessageText = "Domain and Group must not be null or empty.";
            }
            else
            {
                CommonRequestHeader header2 = header.MakeCopy();
                header2.CommandName = "Perm.CheckDomainGroup";
                // The original details, with Domain and Group, go to the check under a copied
                // header renamed to Perm.CheckDomainGroup. Its reply becomes this command's
                // result.
                result = CommandsManager.CallHelper(header2, details, coreObjects) as SimpleMessage;
                if (result.Success)
                {
                    // Domain "CORP" and Group "OperaUsers" are stored as "CORP\OperaUsers".
                    string domainGroup = (domain + "\\" + group);
                    ConfigurationManager.SetSetting("Opera.Security", "DomainGroupSetting", ConfigurationManager.SecureSetting.Yes, domainGroup);
                }
            }
            return result;
        }
        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
