/*
 * Rebuilds the per-user database users of every active company from the role mappings in the
 * system database. Execute first calls ClearDatabasesSecurity, which drops each opera_se_user_
 * user from every company whose RecordStatus is 1. It then calls Synchronize, which recreates a
 * user in each company listed character by character in that user's Cos text. Because clearing
 * comes first, recreation starts from databases holding none of these users. An exception in
 * either step stops the rest and is returned as message text with Success false.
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
    [ServerHelper(Name = "Perm.Synchronize", Description = "This method assigns existing database users to migrated companies")]
    internal sealed class Perm_Synchronize : IServerHelper
    {
        public Pegasus.Opera3SE.IMS.Messages.MessageBase Execute(Pegasus.Opera3SE.IMS.Messages.CommonRequestHeader header, Pegasus.Opera3SE.IMS.Messages.MessageBase details, Pegasus.Opera3SE.Commands.ICoreObjects coreObjects)
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;
            coreObjects.Logging.PreventLogAutoDiscard();
            try
            {
                // A details object of another type gives null and throws here. DomainGroupSetting
                // itself is not checked and is passed on even when missing.
                string domainGroupSetting = (details as NamedStringsMessage).GetItem("DomainGroupSetting");
                this.ClearDatabasesSecurity(coreObjects);
                this.Synchronize(coreObjects, domainGroupSetting);
            }
            catch (Exception ex)
            {
                simpleMessage.MessageText = ex.Message;
                simpleMessage.Success = false;
            }
            return simpleMessage;
        }

        private void ClearDatabasesSecurity(ICoreObjects coreObjects)
        {
            using (SystemDatabase systemDatabase = new SystemDatabase(coreObjects))
            {
                if (systemDatabase.OpenDatabase())
                {
                    // ToList reads the active companies completely before any company database is
                    // opened. SystemId goes through int.Parse, so a non-numeric value throws and
                    // stops the remaining companies.
                    foreach (SystemCompanyControl systemCompanyControl in systemDatabase.SystemCompanyControls.Where((SystemCompanyControl x) => x.RecordStatus == 1).ToList<SystemCompanyControl>())
                    {
                        this.ClearDatabaseUsers(coreObjects, int.Parse(systemCompanyControl.SystemId.Trim()), systemCompanyControl.CompanyId);
                    }
                }
            }
        }

        private void ClearDatabaseUsers(ICoreObjects coreObjects, int systemNumber, string companyId)
        {
            // The underscores in the LIKE pattern match any single character. Names are listed
            // before dropping, so the result set is finished before the drops run.
            string query = "SELECT name FROM sysusers where name like 'opera_se_user_%'";
            using (CompanyDatabase companyDatabase = new CompanyDatabase(coreObjects))
            {
                if (companyDatabase.OpenDatabase(systemNumber, companyId))
                {
                    DbRawSqlQuery<string> dbRawSqlQuery = companyDatabase.Database.SqlQuery<string>(query, Array.Empty<object>());
                    List<string> userNames = new List<string>();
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

        private void Synchronize(ICoreObjects coreObjects, string domainGroupSetting)
        {
            List<SystemUserRoleMap> roleMaps = new List<SystemUserRoleMap>();
            // One read of all role maps supplies both the set of users, as distinct UserId values,
            // and each user's SQL Server roles.
            roleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects, 0, null);
            if (roleMaps.Count > 0)
            {
                List<int> userIds = roleMaps.Select((SystemUserRoleMap x) => x.UserId).Distinct().ToList<int>();
                foreach (int userId in userIds)
                {
                    SystemUserControl seqUser = UserRolesUtil.GetSeqUser(coreObjects, userId);
                    if (seqUser != null)
                    {
                        string companyCodes = seqUser.Cos.Trim();
                        // Each character of the trimmed Cos is one company code, so "AB" leads to
                        // databases A and B. An empty Cos does nothing for that user.
                        for (int i = 0; i < companyCodes.Length; i++)
                        {
                            char companyCode = companyCodes[i];
                            List<string> sqlServerRoles = new List<string>();
                            sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userId, roleMaps);
                            if (sqlServerRoles.Count > 0)
                            {
                                string domainUser = seqUser.WindowsDomainUser.Trim();
                                bool isValid = UserRolesUtil.ValidateUserDomainSecurity(coreObjects, userId, domainUser, domainGroupSetting);
                                // The name opera_se_user_ plus the lowercased user id is what
                                // ClearDatabaseUsers matches on the next run.
                                string databaseUserName = "opera_se_user_" + seqUser.UserId.Trim().ToLower();
                                int userSystemNumber = int.Parse(seqUser.SystemId.Trim());
                                if (isValid)
                                {
                                    using (CompanyDatabase companyDatabase = new CompanyDatabase(coreObjects))
                                    {
                                        // The database is opened with the user's own SystemId. If
                                        // it fails to open, that code is skipped without a trace.
                                        if (companyDatabase.OpenDatabase(userSystemNumber, companyCode.ToString()))
                                        {
                                            UserRolesUtil.CreateCompanySQLDatabaseUser(companyDatabase, databaseUserName, domainUser);
                                            UserRolesUtil.AssignCompanyDatabaseUserToRoles(companyDatabase, databaseUserName, sqlServerRoles);
                                        }
                                        // Moves on to the next company code after disposing the
                                        // database, so the trace below runs only when validation
                                        // fails, once for each code.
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
            }
        }
    }
}
