/*
 * Updates a user's SQL Server database users after the user's company list or Windows domain login
 * changes. Execute loads the user's control record and role maps, and goes no further unless the
 * user has SQL Server roles. If the record holds a domain login, it creates and grants the SQL
 * user in newly assigned companies, drops it from unassigned ones, then points the login at a
 * changed domain name; each step runs only while the reply is still a success. If the login has
 * been cleared, it drops the SQL user everywhere. The helpers report failure by throwing, and
 * Execute logs the exception and returns one fixed error message.
 */
using OperaServiceHelpers.Utilities;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// This method is called by opera when a company is added / removed from a user or when their domain name is changed.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.UserProfileChanged", Description = "This method is called by opera when a company is added or removed from a user or when a user domain name has changed")]
    internal sealed class Perm_UserProfileChanged : IServerHelper
    {
        /// <summary>
        /// UserId must be a numeric record id. An empty one fails early with its own message. A
        /// non-numeric id, an unknown user, or a DomainUserNameChanged value that bool.Parse
        /// rejects all throw and end in the generic failure.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            coreObjects.Logging.PreventLogAutoDiscard();
            try
            {
                var payload = details as NamedStringsMessage;

                var domainGroupSetting = payload.GetItem("DomainGroupSetting");
                var recordId = payload.GetItem("UserId");
                var newUserName = payload.GetItem("WinDomUser");
                var assignedCompanies = payload.GetItem("AssignedCompanies");
                var unAssignedCompanies = payload.GetItem("UnassignedCompanies");
                var isDomainUserChanged = payload.GetItem("DomainUserNameChanged");
                var oldDomainUserName = payload.GetItem("OldDomainUserName");

                if (string.IsNullOrEmpty(recordId))
                {
                    reply.Success = false;
                    reply.MessageText = "UserId was not provided";
                    return reply;
                }

                SystemUserControl seqUser = null;
                var systemUserRoleMaps = new List<SystemUserRoleMap>();
                var sqlServerRoles = new List<string>();

                var userId = int.Parse(recordId);
                seqUser = UserRolesUtil.GetSeqUser(coreObjects, userId);

                if (seqUser == null)
                {
                    throw new Exception("User with record Id : " + recordId + " not found");
                }

                systemUserRoleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects, userId, null);

                //Get SQLServer roles for the User
                if (systemUserRoleMaps.Count > 0)
                {
                    // SQL Server roles are derived only from the role maps, so a user with no maps
                    // is left unchanged.
                    sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userId, systemUserRoleMaps);
                }

                if (sqlServerRoles.Count > 0)
                {
                    bool domainUserChanged = bool.Parse(isDomainUserChanged);
                    // The branch is chosen by the domain user stored on the control record. The
                    // WinDomUser value in the request is used only for the rename step.
                    string newWinDomUser = seqUser.WindowsDomainUser.Trim();

                    if (!string.IsNullOrEmpty(newWinDomUser))
                    {
                        // new domain user assigned.

                        if (!string.IsNullOrEmpty(assignedCompanies))
                        {
                            reply = AssignUserToCompanyDatabaseSecurity(seqUser, assignedCompanies, domainGroupSetting, sqlServerRoles, coreObjects);
                        }

                        // Unassignment runs after assignment, so a company character that appears
                        // in both lists ends with the SQL user dropped.
                        if (reply.Success && !string.IsNullOrEmpty(unAssignedCompanies))
                        {
                            reply = ProcessUserUnAssignedFromCompany(seqUser, unAssignedCompanies, domainGroupSetting, sqlServerRoles, coreObjects);
                        }

                        if (reply.Success && domainUserChanged && !string.IsNullOrEmpty(newUserName))
                        {
                            reply = SaveWinDomUser(seqUser, newUserName, domainGroupSetting, oldDomainUserName, sqlServerRoles, coreObjects);
                        }
                    }
                    else
                    {
                        // Cos is passed trimmed, so every company on the stored record loses the
                        // SQL user, and the System database follows.
                        if (domainUserChanged && string.IsNullOrEmpty(newWinDomUser))
                        {
                            // domain user removed.

                            reply = DroppingSecurityUserFromDatabase(seqUser, seqUser.Cos.Trim(), coreObjects);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The reply text is fixed; the actual exception goes only to the error log.
                reply.Success = false;
                reply.MessageText = "Failed to update user database security";
                coreObjects.Logging.WriteError(reply.MessageText, ex);
            }

            return reply;
        }

        /// <summary>
        /// Checks the user against domain security first and throws if that fails, so no company is
        /// touched. Each character of companies names one company: 'AC' opens companies 'A' and 'C'
        /// under the user's trimmed and parsed SystemId. In each company, the SQL user is created
        /// for the domain login and given every SQL Server role the user has. For example, UserId
        /// 'ADMIN ' gives opera_se_user_admin.
        /// </summary>
        private SimpleMessage AssignUserToCompanyDatabaseSecurity(SystemUserControl seqUser, string companies, string domainGroupSetting, List<string> sqlServerRoles, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            var winDomUser = seqUser.WindowsDomainUser.Trim();

            // Check if domain security is enabled.
            if (!UserRolesUtil.ValidateUserDomainSecurity(coreObjects, seqUser.RecordId, winDomUser, domainGroupSetting))
            {
                throw new Exception("User Domain validation failed.");
            }

            var seqUserSeqUser = "opera_se_user_" + seqUser.UserId.Trim().ToLower();

            var systemId = int.Parse(seqUser.SystemId.Trim());
            var dbNames = companies;

            foreach (var c in dbNames)
            {
                using (var ctx = new CompanyDatabase(coreObjects))
                {
                    if (ctx.OpenDatabase(systemId, c.ToString()))
                    {
                        UserRolesUtil.CreateCompanySQLDatabaseUser(ctx, seqUserSeqUser, winDomUser);
                        UserRolesUtil.AssignCompanyDatabaseUserToRoles(ctx, seqUserSeqUser, sqlServerRoles);
                        UserRolesUtil.WriteTrace(coreObjects, "Creating user : " + seqUserSeqUser + " for Company database.");
                    }
                }
            }

            return reply;
        }

        /// <summary>
        /// Runs the same domain security check, then drops the SQL user from each company character
        /// in companies. Companies whose database does not open are skipped, and the System
        /// database user is not touched.
        /// </summary>
        private SimpleMessage ProcessUserUnAssignedFromCompany(SystemUserControl seqUser, string companies, string domainGroupSetting, List<string> sqlServerRoles, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            var winDomUser = seqUser.WindowsDomainUser.Trim();

            // Check if domain security is enabled.
            if (!UserRolesUtil.ValidateUserDomainSecurity(coreObjects, seqUser.RecordId, winDomUser, domainGroupSetting))
            {
                throw new Exception("User Domain validation failed.");
            }

            var seqUserName = "opera_se_user_" + seqUser.UserId.Trim().ToLower();

            var systemId = int.Parse(seqUser.SystemId.Trim());
            var dbNames = companies;

            foreach (var c in dbNames)
            {
                using (var ctx = new CompanyDatabase(coreObjects))
                {
                    if (ctx.OpenDatabase(systemId, c.ToString()))
                    {
                        UserRolesUtil.DropCompanySQLDatabaseUser(ctx, seqUserName);
                        UserRolesUtil.WriteTrace(coreObjects, string.Format("Dropping user : {0} from company database (System = {1}, Comp = {2}).", seqUserName, systemId, c));
                    }
                }
            }

            return reply;
        }

        /// <summary>
        /// Requires the new login name to be in the configured domain group, and throws before any
        /// database change otherwise. The statement from GetSQLStatementAlterLogon runs in every
        /// company in the stored Cos, then in the System database. When no old domain name was
        /// sent, the System database instead gets a newly created user with all of the user's SQL
        /// Server roles.
        /// </summary>
        private SimpleMessage SaveWinDomUser(SystemUserControl seqUser, string windomuser, string domainGroupSetting, string oldDomainUserName, List<string> sqlServerRoles, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            var seqUserName = "opera_se_user_" + seqUser.UserId.Trim().ToLower();

            // Check if domain security is enabled.
            if (!UserRolesUtil.CheckUserExistsInDomainGroup(coreObjects, domainGroupSetting, windomuser))
            {
                throw new Exception("User " + windomuser + " does not exists in Domain Group " + domainGroupSetting + ".");
            }

            // Uses the company list stored on the record, not the assigned or unassigned lists
            // from the request.
            var dbNames = seqUser.Cos.Trim();

            var systemId = int.Parse(seqUser.SystemId.Trim());

            // SQL Alter Login on Company Database.
            foreach (var c in dbNames)
            {
                using (var ctx = new CompanyDatabase(coreObjects))
                {
                    if (ctx.OpenDatabase(systemId, c.ToString()))
                    {
                        string sql = UserRolesUtil.GetSQLStatementAlterLogon(seqUserName, windomuser);
                        ctx.Database.ExecuteSqlCommand(sql);
                    }
                }
            }

            // SQL Alter Login on System Database.
            using (var ctx = new SystemDatabase(coreObjects))
            {
                if (ctx.OpenDatabase())
                {
                    if (string.IsNullOrEmpty(oldDomainUserName) && !string.IsNullOrEmpty(windomuser))
                    {
                        // Create user on System database.
                        UserRolesUtil.CreateSystemSQLDatabaseUser(ctx, seqUserName, windomuser);
                        UserRolesUtil.AssignSystemDatabaseUserToRoles(ctx, seqUserName, sqlServerRoles);
                    }
                    else
                    {
                        string sql = UserRolesUtil.GetSQLStatementAlterLogon(seqUserName, windomuser);
                        ctx.Database.ExecuteSqlCommand(sql);
                    }
                }
            }

            return reply;
        }

        /// <summary>
        /// Drops the SQL user from each company character in assignedCompanies, then from the
        /// System database, without any domain group check.
        /// </summary>
        private SimpleMessage DroppingSecurityUserFromDatabase(SystemUserControl seqUser, string assignedCompanies, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            var seqUserName = "opera_se_user_" + seqUser.UserId.Trim().ToLower();

            var systemId = int.Parse(seqUser.SystemId.Trim());
            var dbNames = assignedCompanies;

            foreach (var c in dbNames)
            {
                using (var ctx = new CompanyDatabase(coreObjects))
                {
                    if (ctx.OpenDatabase(systemId, c.ToString()))
                    {
                        UserRolesUtil.DropCompanySQLDatabaseUser(ctx, seqUserName);
                        UserRolesUtil.WriteTrace(coreObjects, string.Format("Dropping user : {0} from company database (System = {1}, Comp = {2}).", seqUserName, systemId, c));
                    }
                }
            }

            using (var ctx = new SystemDatabase(coreObjects))
            {
                if (ctx.OpenDatabase())
                {
                    UserRolesUtil.DropSystemSQLDatabaseUser(ctx, seqUserName);
                    UserRolesUtil.WriteTrace(coreObjects, "Dropping user : " + seqUserName + " from System database.");
                }
            }

            return reply;
        }
    }
}
