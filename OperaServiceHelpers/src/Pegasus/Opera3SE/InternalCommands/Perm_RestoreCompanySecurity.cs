/*
 * Rebuilds the per-user SQL database users of one company database from the role mappings held in
 * the system database. Execute checks the request fields and hands over to RestoreCompanySecurity.
 * That method first drops every user matching the opera_se_user_ pattern via ClearDatabaseUsers,
 * then recreates one for each mapped user whose company list contains the requested code. Each
 * recreated user is named opera_se_user_ plus the lowercased user id, the prefix the clearing
 * query searches for, so a later run removes what an earlier one added. Failures come back as
 * message text with Success false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity.Infrastructure;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using OperaServiceHelpers.Utilities;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.RestoreCompanySecurity", Description = "This method assigns existing database users to migrated companies")]
    internal sealed class Perm_RestoreCompanySecurity : IServerHelper
    {
        public Pegasus.Opera3SE.IMS.Messages.MessageBase Execute(Pegasus.Opera3SE.IMS.Messages.CommonRequestHeader header, Pegasus.Opera3SE.IMS.Messages.MessageBase details, Pegasus.Opera3SE.Commands.ICoreObjects coreObjects)
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;
            try
            {
                // A details object of another type gives null here, and the next call throws,
                // which the catch reports. DomainGroupSetting is not checked and may be passed on
                // null or empty.
                NamedStringsMessage namedStringsMessage = details as NamedStringsMessage;
                string domainGroupSetting = namedStringsMessage.GetItem("DomainGroupSetting");
                string companyCode = namedStringsMessage.GetItem("CompanyCode");
                string systemNumber = namedStringsMessage.GetItem("SystemNumber");
                if (string.IsNullOrEmpty(companyCode))
                {
                    simpleMessage.Success = false;
                    simpleMessage.MessageText = "CompanyCode was not provided";
                    return simpleMessage;
                }
                if (string.IsNullOrEmpty(systemNumber))
                {
                    simpleMessage.Success = false;
                    simpleMessage.MessageText = "SystemNumber was not provided";
                    return simpleMessage;
                }
                // The reply is returned as is. Exceptions thrown inside, such as from a
                // non-numeric SystemNumber, land in the catch below.
                return this.RestoreCompanySecurity(systemNumber, companyCode, domainGroupSetting, coreObjects);
            }
            catch (Exception ex)
            {
                simpleMessage.MessageText = ex.Message;
                simpleMessage.Success = false;
            }
            return simpleMessage;
        }

        private SimpleMessage RestoreCompanySecurity(string systemId, string companyCode, string domainGroupSetting, ICoreObjects coreObjects)
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;
            List<string> sqlServerRoles = new List<string>();
            // int.Parse throws on non-numeric text. This number selects only the database that is
            // cleared, while recreation opens each user's own SystemId.
            int systemNumber = int.Parse(systemId.Trim());
            // Clearing runs before any mapping is read, so if a later step throws, the company
            // database is left without the users already dropped.
            this.ClearDatabaseUsers(coreObjects, systemNumber, companyCode);
            List<SystemUserRoleMap> roleMaps = new List<SystemUserRoleMap>();
            // All role maps are read once. Their distinct UserId values decide which users are
            // considered, and the same list supplies each user's roles.
            roleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects, 0, null);
            if (roleMaps.Count > 0)
            {
                List<int> userIds = roleMaps.Select((SystemUserRoleMap x) => x.UserId).Distinct().ToList<int>();
                foreach (int userId in userIds)
                {
                    SystemUserControl seqUser = UserRolesUtil.GetSeqUser(coreObjects, userId);
                    // Contains is a substring test on the trimmed Cos text, so code "B" matches
                    // Cos "ABC". Users with no record are skipped without a trace.
                    if (seqUser != null && seqUser.Cos.Trim().Contains(companyCode))
                    {
                        sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userId, roleMaps);
                        if (sqlServerRoles.Count > 0)
                        {
                            string domainUser = seqUser.WindowsDomainUser.Trim();
                            bool isValid = UserRolesUtil.ValidateUserDomainSecurity(coreObjects, userId, domainUser, domainGroupSetting);
                            // For UserId " ADM " the name is opera_se_user_adm, which the LIKE
                            // pattern in ClearDatabaseUsers matches.
                            string databaseUserName = "opera_se_user_" + seqUser.UserId.Trim().ToLower();
                            int userSystemNumber = int.Parse(seqUser.SystemId.Trim());
                            if (isValid)
                            {
                                using (CompanyDatabase companyDatabase = new CompanyDatabase(coreObjects))
                                {
                                    // If the database does not open, the user is skipped without a
                                    // trace.
                                    if (companyDatabase.OpenDatabase(userSystemNumber, companyCode.ToString()))
                                    {
                                        UserRolesUtil.CreateCompanySQLDatabaseUser(companyDatabase, databaseUserName, domainUser);
                                        UserRolesUtil.AssignCompanyDatabaseUserToRoles(companyDatabase, databaseUserName, sqlServerRoles);
                                    }
                                    // Leaves the using block, which disposes the database, and
                                    // moves on to the next user, so the validation trace below
                                    // runs only when isValid is false.
                                    continue;
                                }
                            }
                            UserRolesUtil.WriteTrace(coreObjects, string.Format("User : {0} did not pass ValidateUserDomainSecurity.", userId));
                        }
                        else
                        {
                            UserRolesUtil.WriteTrace(coreObjects, string.Format("User : {0} has no sql server role mappings", userId));
                        }
                    }
                }
            }
            return simpleMessage;
        }

        private void ClearDatabaseUsers(ICoreObjects coreObjects, int systemNumber, string companyId)
        {
            // In SQL LIKE an underscore matches any single character, so the pattern also accepts
            // names with other characters in those positions.
            string query = "SELECT name FROM sysusers where name like 'opera_se_user_%'";
            using (CompanyDatabase companyDatabase = new CompanyDatabase(coreObjects))
            {
                if (companyDatabase.OpenDatabase(systemNumber, companyId))
                {
                    DbRawSqlQuery<string> dbRawSqlQuery = companyDatabase.Database.SqlQuery<string>(query, Array.Empty<object>());
                    List<string> userNames = new List<string>();
                    // Names are read into a list first, so the result set is fully consumed before
                    // any drop command runs on the same database.
                    foreach (string userName in dbRawSqlQuery)
                    {
                        userNames.Add(userName);
                    }
                    foreach (string userName in userNames)
                    {
                        UserRolesUtil.DropCompanySQLDatabaseUser(companyDatabase, userName);
                    }
                }
            }
        }

        /// <summary>
        /// Grants one user access to several company databases, treating each character of
        /// userAccessCompanyCodes as a separate company code. For example "AB" opens company A and
        /// then company B, using the user's own SystemId. Unlike RestoreCompanySecurity, it drops
        /// nothing first, reads role maps for this user only and traces each of its three skip
        /// cases. It catches its own exceptions, logging them and returning a fixed failure
        /// message.
        /// </summary>
        private SimpleMessage AssignUserToCompanyDatabaseSecurity(string userId, string systemId, string userAccessCompanyCodes, string domainGroupSetting, ICoreObjects coreObjects)
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;
            SystemUserControl systemUserControl = null;
            List<SystemUserRoleMap> roleMaps = new List<SystemUserRoleMap>();
            List<string> sqlServerRoles = new List<string>();
            try
            {
                // A non-numeric id throws FormatException and zero is rejected, and both end in
                // the catch below.
                int userRecordId = int.Parse(userId);
                if (userRecordId == 0)
                {
                    throw new Exception("userRecordId must not be 0.");
                }
                systemUserControl = UserRolesUtil.GetSeqUser(coreObjects, userRecordId);
                if (systemUserControl == null)
                {
                    throw new Exception(string.Format("User with record Id : {0} not found", userRecordId));
                }
                roleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects, userRecordId, null);
                if (roleMaps.Count > 0)
                {
                    sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userRecordId, roleMaps);
                    if (sqlServerRoles.Count > 0)
                    {
                        string domainUser = systemUserControl.WindowsDomainUser.Trim();
                        bool isValid = UserRolesUtil.ValidateUserDomainSecurity(coreObjects, userRecordId, domainUser, domainGroupSetting);
                        string databaseUserName = "opera_se_user_" + systemUserControl.UserId.Trim().ToLower();
                        int userSystemNumber = int.Parse(systemUserControl.SystemId.Trim());
                        if (isValid)
                        {
                            foreach (char companyCode in userAccessCompanyCodes)
                            {
                                using (CompanyDatabase companyDatabase = new CompanyDatabase(coreObjects))
                                {
                                    if (companyDatabase.OpenDatabase(userSystemNumber, companyCode.ToString()))
                                    {
                                        UserRolesUtil.CreateCompanySQLDatabaseUser(companyDatabase, databaseUserName, domainUser);
                                        UserRolesUtil.AssignCompanyDatabaseUserToRoles(companyDatabase, databaseUserName, sqlServerRoles);
                                    }
                                }
                            }
                        }
                        else
                        {
                            UserRolesUtil.WriteTrace(coreObjects, string.Format("User : {0} did not pass ValidateUserDomainSecurity.", userRecordId));
                        }
                    }
                    else
                    {
                        UserRolesUtil.WriteTrace(coreObjects, string.Format("User : {0} has no sql server role mappings", userRecordId));
                    }
                }
                else
                {
                    UserRolesUtil.WriteTrace(coreObjects, string.Format("User : {0} has no role mappings", userRecordId));
                }
            }
            catch (Exception ex)
            {
                simpleMessage.Success = false;
                simpleMessage.MessageText = "Failed to assign user to companies.";
                coreObjects.Logging.WriteError("Failed to assign user to companies.", ex, "AssignUserToCompanyDatabaseSecurity", "C:\\TFSAgentNew\\_work\\52\\s\\SEServer\\OperaService\\OperaServiceHelpers\\Permissions\\Perm_RestoreCompanySecurity.cs", 222);
            }
            return simpleMessage;
        }
    }
}
