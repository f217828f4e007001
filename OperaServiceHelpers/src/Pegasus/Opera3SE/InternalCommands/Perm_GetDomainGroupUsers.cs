/*
 * Answers a request naming a domain group by listing the group's user accounts that no system user
 * record already holds as its Windows domain user. Execute reads the setting, and GetDomainUsers
 * asks the directory for the group's members. GetAssignedDomainUsers reads the stored domain
 * users, and GetFilteredDomainUsers removes them from the directory list. The reply text is the
 * comma-joined result, or an explanation with Success false when nothing remains or any step
 * throws.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.DirectoryServices.AccountManagement;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.GetDomainGroupUsers", Description = "Retrieves unassigned users from a domain group")]
    internal sealed class Perm_GetDomainGroupUsers : IServerHelper
    {
        public Pegasus.Opera3SE.IMS.Messages.MessageBase Execute(Pegasus.Opera3SE.IMS.Messages.CommonRequestHeader header, Pegasus.Opera3SE.IMS.Messages.MessageBase details, Pegasus.Opera3SE.Commands.ICoreObjects coreObjects)
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;
            coreObjects.Logging.PreventLogAutoDiscard();
            try
            {
                // If details is not a NamedStringsMessage the cast yields null and this call
                // throws. The catch below turns that, like every other failure, into a failed
                // reply carrying the exception message.
                string domainGroupSetting = (details as NamedStringsMessage).GetItem("DomainGroupSetting");
                if (string.IsNullOrEmpty(domainGroupSetting))
                {
                    throw new Exception("DomainGroupSetting was not provided.");
                }
                List<string> domainUsers = this.GetDomainUsers(domainGroupSetting);
                if (domainUsers.Count > 0)
                {
                    List<string> assignedUsers = this.GetAssignedDomainUsers(coreObjects);
                    List<string> filteredUsers = this.GetFilteredDomainUsers(domainUsers, assignedUsers);
                    if (filteredUsers.Count > 0)
                    {
                        simpleMessage.MessageText = string.Join(",", filteredUsers.ToArray());
                    }
                    else
                    {
                        simpleMessage.MessageText = "No available domain users found.";
                        simpleMessage.Success = false;
                    }
                }
                else
                {
                    simpleMessage.MessageText = "No domain users found.";
                    simpleMessage.Success = false;
                }
            }
            catch (Exception ex)
            {
                simpleMessage.MessageText = ex.Message;
                simpleMessage.Success = false;
            }
            return simpleMessage;
        }

        private List<string> GetDomainUsers(string domainGroupSetting)
        {
            List<string> list = new List<string>();
            string domainName = string.Empty;
            string groupName = string.Empty;
            // Only text of the form domain\group is split, and anything after a second backslash
            // is ignored. Without a backslash both names stay empty.
            if (domainGroupSetting.Contains("\\"))
            {
                string[] parts = domainGroupSetting.Split(new char[] { '\\' });
                domainName = parts[0];
                groupName = parts[1];
            }
            // If the group is not found, FindByIdentity returns null and GetMembers throws, which
            // Execute reports as a failure. GetMembers without arguments lists direct members
            // only, and members that are not UserPrincipal, such as nested groups, are skipped
            // below.
            GroupPrincipal groupPrincipal = GroupPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain, domainName), groupName);
            foreach (Principal principal in groupPrincipal.GetMembers())
            {
                UserPrincipal userPrincipal = principal as UserPrincipal;
                if (userPrincipal != null && !string.IsNullOrEmpty(userPrincipal.SamAccountName))
                {
                    string domainUser = domainName + "\\" + userPrincipal.SamAccountName;
                    list.Add(domainUser);
                }
            }
            return list;
        }

        private List<string> GetFilteredDomainUsers(List<string> domainUsers, List<string> assignedList)
        {
            List<string> list = new List<string>();
            foreach (string domainUser in domainUsers)
            {
                // List.Contains compares exactly, so any difference in case between directory and
                // stored names leaves the user in the result. The order and duplicates of the
                // directory list are kept.
                if (!assignedList.Contains(domainUser))
                {
                    list.Add(domainUser);
                }
            }
            return list;
        }

        private List<string> GetAssignedDomainUsers(ICoreObjects coreObjects)
        {
            List<string> list = new List<string>();
            using (SystemDatabase systemDatabase = new SystemDatabase(coreObjects))
            {
                // When the system database cannot be opened the list stays empty, so no domain
                // user is filtered out.
                if (systemDatabase.OpenDatabase())
                {
                    list = systemDatabase.SystemUserControls.Where((SystemUserControl x) => x.WindowsDomainUser.Trim() != string.Empty).Select((SystemUserControl x) => x.WindowsDomainUser.Trim()).ToList<string>();
                }
            }
            return list;
        }
    }
}
