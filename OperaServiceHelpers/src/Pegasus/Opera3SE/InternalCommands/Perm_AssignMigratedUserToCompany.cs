/*
 * Grants an existing user access to the SQL databases of a set of migrated companies, and is
 * exported through MEF as the server helper Perm.AssignMigratedUserToCompany. Execute reads named
 * strings from the request, rejects any missing required value and passes the rest to
 * AssignUserToCompanyDatabaseSecurity. That method loads the user record and its role maps, works
 * out the SQL Server roles and checks domain security. It then creates a database user in each
 * listed company and assigns it to those roles. Each failure path returns a SimpleMessage with
 * Success false and a message text, rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using OperaServiceHelpers.Utilities;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// This method is called from Opera Migration for v3.1 to fix existing users
    /// </summary>
    [ServerHelper(Name = "Perm.AssignMigratedUserToCompany", Description = "This method assigns existing database users to migrated companies")]
    [Export(typeof(IServerHelper))]
    internal sealed class Perm_AssignMigratedUserToCompany : IServerHelper
    {
        #region Public Methods

        /// <summary>
        /// Success stays true when the user has no role maps, has no SQL Server roles or fails the
        /// domain check, because those cases only write a trace.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            // this call stops the logging function from automatically discarding the Trace messages
            coreObjects.Logging.PreventLogAutoDiscard();

            try
            {
                // If details is not a NamedStringsMessage, details1 is null and the first GetItem
                // throws; the catch below turns that into a failed result that carries the
                // exception text.
                var details1 = details as NamedStringsMessage;
                // DomainGroupSetting is not checked here and is passed on as it is, possibly null,
                // to the domain security check.
                string domainGroupSetting = details1.GetItem("DomainGroupSetting");
                string userAccessCompanyCodes = details1.GetItem("UserAccessCompanyCodes");
                string systemId = details1.GetItem("SystemNumber");
                string userId = details1.GetItem("UserId");

                // The three required values are tested in order and the first missing one ends the
                // call, so only one missing-value message is ever returned.
                if (string.IsNullOrEmpty(userAccessCompanyCodes))
                {
                    result.Success = false;
                    result.MessageText = "UserAccessCompanyCodes was not provided";
                    return result;
                }
                if (string.IsNullOrEmpty(systemId))
                {
                    result.Success = false;
                    result.MessageText = "SystemNumber was not provided";
                    return result;
                }
                if (string.IsNullOrEmpty(userId))
                {
                    result.Success = false;
                    result.MessageText = "UserId was not provided";
                    return result;
                }

                // The callee catches its own exceptions, so the catch here mainly covers reading
                // the request.
                return AssignUserToCompanyDatabaseSecurity(userId, systemId, userAccessCompanyCodes, domainGroupSetting, coreObjects);
            }
            catch (Exception ex)
            {
                result.MessageText = ex.Message;
                result.Success = false;
            }

            return result;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Each character of userAccessCompanyCodes is one company code; for example "ABD" opens
        /// companies A, B and D in turn. The database user name and the system number come from the
        /// user's record.
        /// </summary>
        private SimpleMessage AssignUserToCompanyDatabaseSecurity(string userId,
                                                                  string systemId, 
                                                                  string userAccessCompanyCodes,
                                                                  string domainGroupSetting,
                                                                  ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            SystemUserControl seqUser = null;
            List<SystemUserRoleMap> appRoleMaps = new List<SystemUserRoleMap>();
            List<SystemUserRoleMap> userRoleMaps = new List<SystemUserRoleMap>();

            List<string> sqlServerRoles = new List<string>();
            
            try
            {
                // int.Parse throws on a non-numeric id. That exception and the explicit throws
                // below all land in this method's catch, which logs the exception and returns a
                // fixed failure text.
                int userRecordId = int.Parse(userId);

                if (userRecordId == 0)
                {
                    throw new Exception("userRecordId must not be 0.");
                }

                seqUser = UserRolesUtil.GetSeqUser(coreObjects, userRecordId);

                if (seqUser == null)
                {
                    throw new Exception(string.Format("User with record Id : {0} not found", userRecordId));
                }
                
                userRoleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects, userRecordId);

                // Work goes ahead only when the user has role maps and at least one of them yields
                // a SQL Server role; otherwise a trace records why nothing was done.
                if (userRoleMaps.Count > 0)
                {
                    sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userRecordId, userRoleMaps);

                    if (sqlServerRoles.Count > 0)
                    {
                        string domainUser = seqUser.WindowsDomainUser.Trim();
                        bool ok = UserRolesUtil.ValidateUserDomainSecurity(coreObjects, userRecordId, domainUser, domainGroupSetting);
                        // The per-user SQL principal name is built from the trimmed, lower-cased
                        // user id, so a UserId of "ADMIN " gives opera_se_user_admin. The tidy and
                        // state-change helpers build the name the same way.
                        string username = "opera_se_user_" + seqUser.UserId.Trim().ToLower();
                        // SystemId is held as text and may carry padding, so it is trimmed before
                        // parsing.
                        int systemNumber = int.Parse(seqUser.SystemId.Trim());

                        if (ok == true)
                        {
                            foreach (char comCode in userAccessCompanyCodes)
                            {
                                // A fresh CompanyDatabase is created and disposed for each company
                                // code. A code whose database fails to open is skipped without a
                                // trace, and the loop continues.
                                using (var database = new CompanyDatabase(coreObjects))
                                {
                                    if (database.OpenDatabase(systemNumber, comCode.ToString()))
                                    {
                                        // The database user is created before role assignment,
                                        // because SQL Server role membership needs an existing
                                        // database user.
                                        UserRolesUtil.CreateCompanySQLDatabaseUser(database, username, domainUser);

                                        UserRolesUtil.AssignCompanyDatabaseUserToRoles(database, username, sqlServerRoles);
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
                // An exception stops the loop partway through, so companies already processed keep
                // their new user and later ones are left untouched.
                result.Success = false;
                result.MessageText = "Failed to assign user to companies.";
                coreObjects.Logging.WriteError("Failed to assign user to companies.", ex);
            }

            return result;
        }

        #endregion Private Methods
    }
}
