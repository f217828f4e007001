/*
 * Keeps SQL Server database users in step with a user's soft-deleted state, and is exported as the
 * server helper Perm.UserStateChanged. Execute reads UserId and IsUserDeleted from the request and
 * picks one of two paths. ProcessSoftDeletedUser drops the user's SQL principal from each company
 * database in its Cos string and from the system database. ProcessUndoDeletedUser, after a domain
 * security check, recreates the principal with its SQL Server roles in each company database and
 * then in the system database. Both paths act only when the user has role maps that yield at least
 * one SQL Server role; otherwise they write a trace and report success.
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
    /// This method is called from Workspace admin > User Manager module when user stated is changed
    /// IE user is soft deleted or undo soft deleted
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.UserStateChanged", Description = "This is called to update database security when state of a user is changed")]
    internal sealed class Perm_UserStateChanged : IServerHelper
    {
        #region Public Methods

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            // this call stops the logging function from automatically discarding the Trace messages
            coreObjects.Logging.PreventLogAutoDiscard();
            try
            {
                // A details value of another type leaves details1 null, so the first GetItem
                // throws into the catch.
                var details1 = details as NamedStringsMessage;
                string domainGroupSetting = details1.GetItem("DomainGroupSetting");
                string userId = details1.GetItem("UserId");
                // bool.Parse runs before the UserId check. It throws on a missing or non-boolean
                // value, and that ends in the generic failure message below.
                bool isUserDeleted = bool.Parse(details1.GetItem("IsUserDeleted"));
                if (string.IsNullOrEmpty(userId))
                {
                    result.Success = false;
                    result.MessageText = "UserId was not provided";
                    return result;
                }

                // The two paths report errors differently. The soft-delete path has no catch of
                // its own, so its exceptions reach the catch here; the undo path catches
                // internally and returns the exception text with Success false.
                if (isUserDeleted == true)
                {
                    result = ProcessSoftDeletedUser(userId, coreObjects);
                }
                else
                {
                    result = ProcessUndoDeletedUser(userId, domainGroupSetting, coreObjects);
                }
            }
            catch (Exception ex)
            {
                // The caller gets a fixed message, while the full exception is written to the
                // error log.
                result.MessageText = "Failed to change user state.";
                result.Success = false;
                coreObjects.Logging.WriteError("Failed to change user state.", ex);
            }

            return result;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Throws, rather than returning a failure, for a zero or unknown id; Execute turns that
        /// into a failed result with the generic message.
        /// </summary>
        private SimpleMessage ProcessSoftDeletedUser(string userId, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            SystemUserControl seqUser = null;
            List<SystemUserRoleMap> userRoleMaps = new List<SystemUserRoleMap>();

            List<string> sqlServerRoles = new List<string>();

            // Zero is rejected explicitly, and a non-numeric id makes int.Parse throw, which also
            // ends the call.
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

            if (userRoleMaps.Count > 0)
            {
                sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userRecordId, userRoleMaps);

                if (sqlServerRoles.Count > 0)
                {
                    string domainUser = seqUser.WindowsDomainUser.Trim();
                    // UserId "ADMIN" gives opera_se_user_admin, the same form used when access was
                    // granted, so the drop targets the matching principal.
                    string username = "opera_se_user_" + seqUser.UserId.Trim().ToLower();
                    // Cos lists one character per company code; for example, "AB" drops the user
                    // from company A and then from company B.
                    string cos = seqUser.Cos.Trim();
                    int systemNumber = int.Parse(seqUser.SystemId.Trim());

                    //if it is an Opera user delete it
                    foreach (char comCode in cos)
                    {
                        // Each company gets its own CompanyDatabase, which is disposed after use.
                        // A database that fails to open is skipped, and no trace is written for
                        // it.
                        using (var database = new CompanyDatabase(coreObjects))
                        {
                            if (database.OpenDatabase(systemNumber, comCode.ToString()))
                            {
                                UserRolesUtil.DropCompanySQLDatabaseUser(database, username);

                                UserRolesUtil.WriteTrace(coreObjects, string.Format("Dropping user : {0} from company database (System = {1}, Comp = {2}).", username, systemNumber, comCode));
                            }
                        }
                    }

                    // The system database user is dropped after all the company users, and only on
                    // the path where SQL Server roles were found.
                    using (var database = new SystemDatabase(coreObjects))
                    {
                        if (database.OpenDatabase())
                        {
                            UserRolesUtil.DropSystemSQLDatabaseUser(database, username);

                            UserRolesUtil.WriteTrace(coreObjects, "Dropping user : " + username + " from System database.");
                        }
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

            return result;
        }

        /// <summary>
        /// Unlike the soft-delete path, this path requires the domain security check to pass before
        /// anything is created.
        /// </summary>
        private SimpleMessage ProcessUndoDeletedUser(string userId, string domainGroupSetting, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            SystemUserControl seqUser = null;
            List<SystemUserRoleMap> userRoleMaps = new List<SystemUserRoleMap>();

            List<string> sqlServerRoles = new List<string>();

            // Exceptions are caught here, so the caller receives the raw exception text instead of
            // the generic message Execute would give.
            try
            {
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

                if (userRoleMaps.Count > 0)
                {
                    sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(userRecordId, userRoleMaps);

                    if (sqlServerRoles.Count > 0)
                    {
                        string domainUser = seqUser.WindowsDomainUser.Trim();
                        // When the check returns false, both the company steps and the system
                        // database step are skipped and only a trace is written.
                        bool ok = UserRolesUtil.ValidateUserDomainSecurity(coreObjects, userRecordId, domainUser, domainGroupSetting);
                        string username = "opera_se_user_" + seqUser.UserId.Trim().ToLower();
                        string cos = seqUser.Cos.Trim();
                        int systemNumber = int.Parse(seqUser.SystemId.Trim());

                        if (ok == true)
                        {
                            // For each company in Cos whose database opens, the user is created
                            // first and then added to the SQL Server roles, because role
                            // membership needs the database user to exist.
                            foreach (char comCode in cos)
                            {
                                using (var database = new CompanyDatabase(coreObjects))
                                {
                                    if (database.OpenDatabase(systemNumber, comCode.ToString()))
                                    {
                                        UserRolesUtil.CreateCompanySQLDatabaseUser(database, username, domainUser);

                                        UserRolesUtil.AssignCompanyDatabaseUserToRoles(database, username, sqlServerRoles);

                                        UserRolesUtil.WriteTrace(coreObjects, "Creating user : " + username + " for Company database.");
                                    }
                                }
                            }

                            // The system database user is created only after the company loop
                            // finishes, and this call gives it no role membership.
                            using (var database = new SystemDatabase(coreObjects))
                            {
                                if (database.OpenDatabase())
                                {
                                    UserRolesUtil.CreateSystemSQLDatabaseUser(database, username, domainUser);

                                    UserRolesUtil.WriteTrace(coreObjects, "Creating user : " + username + " for System database.");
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
                // An exception partway through leaves the companies already processed with the new
                // user and the rest untouched.
                result.Success = false;
                result.MessageText = ex.Message;
            }

            return result;
        }

        #endregion Private Methods
    }
}
