/*
 * Removes the company-database SQL users and the role-map rows of each user marked Deleted in a
 * given system, and is exported as the server helper Perm.TidySystemUsers. Execute takes SystemId
 * from the request and calls ProcessDeletedUsers. That method loads the deleted users and all role
 * maps once, then handles each deleted user that has role maps. It drops the user's SQL user from
 * each company in its Cos string and removes its role-map rows through RemoveSystemUserIdRoleMaps.
 * Execute reports success unless an exception escapes, because nothing inside ProcessDeletedUsers
 * catches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using OperaServiceHelpers.Utilities;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// This method is called from Tidy System in Admin module
    /// </summary>
    [ServerHelper(Name = "Perm.TidySystemUsers", Description = "This will be called within Tidy System for deleted users")]
    [Export(typeof(IServerHelper))]
    internal sealed class Perm_TidySystemUsers : IServerHelper
    {
        #region Public Methods

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            // this call stops the logging function from automatically discarding the Trace messages
            coreObjects.Logging.PreventLogAutoDiscard();

            try
            {
                // A details value that is not a NamedStringsMessage leaves details1 null, so
                // GetItem throws and the catch reports the exception text.
                var details1 = details as NamedStringsMessage;
                string systemId = details1.GetItem("SystemId");

                if (string.IsNullOrEmpty(systemId))
                {
                    result.Success = false;
                    result.MessageText = "SystemId was not provided";
                    return result;
                }

                ProcessDeletedUsers(systemId, coreObjects);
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
        /// Any exception here, such as a non-numeric systemId or a failed drop, stops the run for
        /// the remaining users and reaches the catch in Execute.
        /// </summary>
        private SimpleMessage ProcessDeletedUsers(string systemId, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };
            int systemNumber = int.Parse(systemId.Trim());

            System.Collections.Generic.List<SystemUserControl> deletedUsersList = GetDeletedUsersList(coreObjects, systemNumber);
            // All role maps are fetched in one call and then filtered per user in memory, instead
            // of being queried once for each user.
            List<SystemUserRoleMap> systemUserRoleMaps = UserRolesUtil.GetSystemUserRoleMaps(coreObjects);

            List<string> sqlServerRoles = new System.Collections.Generic.List<string> { };

            foreach (SystemUserControl seqUser in deletedUsersList)
            {
                List<SystemUserRoleMap> userRoleMaps = systemUserRoleMaps.Where(x => x.UserId == seqUser.RecordId).ToList();

                // The principal name has the same form used when access was granted; for example,
                // UserId "ADMIN" gives opera_se_user_admin.
                string username = "opera_se_user_"+ seqUser.UserId.Trim().ToLower();

                if (userRoleMaps.Count > 0)
                {
                    sqlServerRoles = UserRolesUtil.GetUserSQLServerRoles(seqUser.RecordId, systemUserRoleMaps);

                    if(sqlServerRoles.Count > 0)
                    {
                        // Cos holds one character per company code. Each code is opened in its own
                        // CompanyDatabase, and a code whose database fails to open is skipped.
                        string cos = seqUser.Cos.Trim();

                        foreach (char comCode in cos)
                        {
                            using (var database = new CompanyDatabase(coreObjects))
                            {
                                if (database.OpenDatabase(systemNumber, comCode.ToString()))
                                {
                                    UserRolesUtil.DropCompanySQLDatabaseUser(database, username);
                                }
                            }
                        }
                    }

                    // Role-map rows are removed whenever the user had any, even when no SQL Server
                    // role was found and no database user was dropped.
                    RemoveSystemUserIdRoleMaps(seqUser.RecordId, coreObjects);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty list when the system database cannot be opened, and ProcessDeletedUsers
        /// then does nothing.
        /// </summary>
        private List<SystemUserControl> GetDeletedUsersList(ICoreObjects coreObjects, int systemNumber)
        {
            List<SystemUserControl> deletedUsersList = new System.Collections.Generic.List<SystemUserControl> { };

            using (var database = new SystemDatabase(coreObjects))
            {
                if (database.OpenDatabase())
                {
                    // The filter compares against a right-aligned form at least two characters
                    // wide: 5 becomes " 5", 12 stays "12" and 123 stays "123".
                    string systemId = string.Format("{0,2}", systemNumber);

                    deletedUsersList = database.SystemUserControls
                                                .Where(x => x.SystemId == systemId
                                                        && x.RecordStatus == (int)SystemUserControlStatus.Deleted)
                                                .ToList();
                }
            }

            return deletedUsersList;
        }

        private void RemoveSystemUserIdRoleMaps(int userId, ICoreObjects coreObjects)
        {
            UserRolesUtil.WriteTrace(coreObjects, string.Format("Removing all roles in mapping table for user = {0}.", userId));
            using (var database = new SystemDatabase(coreObjects))
            {
                if (database.OpenDatabase())
                {
                    // The role-map table is locked for update across the read, the removal and the
                    // save, then unlocked.
                    database.LockTables(TableLockingMode.LockForUpdate, SystemTables.SystemUserRoleMap);

                    List<SystemUserRoleMap> userSystemRoles = database.SystemUserRoleMaps
                                                                .Where(x => x.UserId == userId)
                                                                .ToList();

                    database.SystemUserRoleMaps.RemoveRange(userSystemRoles);

                    database.SaveChanges();

                    database.UnlockTables(SystemTables.SystemUserRoleMap);
                }
            }
        }

        #endregion Private Methods
    }
}
