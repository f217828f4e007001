/*
 * Runs after a system update to remove user-to-role mappings whose roles no longer exist in the
 * data dictionary metadata. ExecuteHelper reads every SEQURMAP row for the first system code,
 * collects the distinct role names that match no metadata key, and hands them to
 * ProcessRemovedRoles. That method loads the affected users. For each user with no remaining SQL
 * Server role, it runs a drop-user statement in every company the user can access and in the
 * system database. It then deletes the map rows for the missing roles. Failures inside the main
 * try block are returned as an unsuccessful SimpleMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Security.Principal;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using OperaServiceHelpers.Utilities;

namespace OperaServiceHelpers
{
    /// <summary>
    /// Exported through MEF under the IServerHelper contract, with sequence metadata placing it at
    /// order 1000 among the PostSystemUpdate helpers.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostS.TidyUserRolePermissionMappings", Description = "Post-Update for System - Tidy User Role Permission Mappings", SequenceOrder = 1000, SequenceName = "PostSystemUpdate")]
    public class Opera_PostS_TidyUserRolePermissionMappings : IServerHelper
    {
        /// <summary>
        /// Combined with an underscore and the trimmed, lower-cased user id to name the database
        /// user that is dropped.
        /// </summary>
        const string SQLUserPrefix = "opera_se_user";
        const string SQLRolePrefix = "opera_se_role";

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return ExecuteHelper(header, details, coreObjects);
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage reply = new SimpleMessage {  Success = true};
            // The cast and the DatabaseKeys lookup sit outside the try block, so a details message
            // of another type throws to the caller instead of producing a failed reply.
            string systemCodes = ((NamedStringsMessage)details).GetItem("DatabaseKeys");
            coreObjects.Logging.PreventLogAutoDiscard();

            var dataDictionaryAssistant = UserRolesUtil.GetDataDictionaryAssistant();

            try
            {
                // Only the first comma-separated code is used: "A,B" processes system "A" alone. A
                // null DatabaseKeys value throws here and is reported as a failure by the catch
                // below.
                string systemCode = systemCodes.Split(',')[0];

                List<string> rolenamesToDelete = new List<string>();

                List<SystemUserRoleMap> allsequrmaps = new List<SystemUserRoleMap>();
                allsequrmaps = GetAllSEQURMAP(coreObjects, systemCode); 

                if (allsequrmaps.Count > 0)
                {
                    // Role names are trimmed and de-duplicated first, so padded copies of one
                    // stored name are checked only once.
                    foreach (string rolename in allsequrmaps.Select(x => (x.RoleName.Trim())).Distinct().ToList())
                    {
                        // Metadata keys are compared case-insensitively: a stored "Sales" matches
                        // a metadata key "SALES" and is kept.
                        if (!dataDictionaryAssistant.UserRoles.Any(x => (x.Key.ToLower() == rolename.ToLower())))
                        {
                            rolenamesToDelete.Add(rolename);
                            WriteTrace(coreObjects, "Role: " + rolename + " not found in metadata");
                            continue;
                        }
                    }

                    if (rolenamesToDelete.Count > 0)
                    {
                        ProcessRemovedRoles(coreObjects, dataDictionaryAssistant, systemCode, rolenamesToDelete, allsequrmaps);
                    }
                }
            }
            catch (Exception)
            {
                reply.MessageText = "Post-Update TidyUserRolePermissionMappings Failed";
                reply.Success = false;
            }

            return reply;
        }

        /// <summary>
        /// Each character of userCompanies is treated as one company code: "ABZ" opens companies
        /// "A", "B" and "Z" in turn. A company that fails to open is skipped silently. Afterwards
        /// the same drop runs in the system database.
        /// </summary>
        SimpleMessage ClearUserPermissions(ICoreObjects coreObjects, string userCompanies, int systemId, string userId)
        {
            SimpleMessage reply = new SimpleMessage();
            reply.Success = true;

            foreach(var ch in userCompanies)
            {
                using (var dbCompany = new CompanyDatabase(coreObjects))
                {
                    if (dbCompany.OpenDatabase(systemId, ch.ToString()))
                    {
                        string sqlStatement = string.Empty;
                        // For a user id " Fred " the statement targets opera_se_user_fred.
                        sqlStatement = UserRolesUtil.GetSQLDropUserStatement(SQLUserPrefix + '_' + userId.Trim().ToLower());
                        dbCompany.Database.ExecuteSqlCommand(sqlStatement);
                    }
                }
            }

            using (var dbSystem = new SystemDatabase(coreObjects))
            {
                if (dbSystem.OpenDatabase())
                {
                    string sqlStatement = string.Empty;
                    sqlStatement = UserRolesUtil.GetSQLDropUserStatement(SQLUserPrefix + '_' + userId.Trim().ToLower());
                    dbSystem.Database.ExecuteSqlCommand(sqlStatement);
                }
            }

            return reply;
        }

        private void ProcessRemovedRoles(ICoreObjects coreObjects, IDataDictionaryAssistant dataDictionaryAssistant, string systemCode, List<string> rolenamesToDelete, List<SystemUserRoleMap> allsequrmaps)
        {
            // Works on the snapshot read at the start, so users are found from the maps as they
            // were before any deletion.
            var distinctUserIds = allsequrmaps
                                .Where(x => (rolenamesToDelete.Contains(x.RoleName.Trim())))
                                .Select(x => x.UserId)
                                .Distinct().ToList();

            var affectedUsers = GetAffectedUsers(coreObjects, systemCode, distinctUserIds);

            foreach (var affectedUser in affectedUsers)
            {
                // Only roles that survive the tidy-up count. For example, a user mapped to a
                // removed "OLDROLE" and to "SALES" keeps their database user if "SALES" is an SQL
                // Server role in the metadata.
                var otherRolesForUser = allsequrmaps.Where(x => x.UserId == affectedUser.RecordId && !rolenamesToDelete.Contains(x.RoleName.Trim())).ToList();

                bool hasOtherLegacyRoles = false;

                if (otherRolesForUser.Count > 0)
                {
                    foreach (var otherMap in otherRolesForUser)
                    {
                        var role = dataDictionaryAssistant.UserRoles .Where(x => (x.Key.ToLower() == otherMap.RoleName.Trim().ToLower())).FirstOrDefault();
                        // A role name with no metadata match produces a default entry whose Value
                        // is null, so it never counts as an SQL Server role.
                        if (role.Value != null && role.Value.IsSQLServerRole)
                        {
                            hasOtherLegacyRoles = true;
                            continue;
                        }
                    }
                }

                if (!hasOtherLegacyRoles)
                {
                    WriteTrace(coreObjects, "Removed role was last role for user " + affectedUser.UserId.Trim());
                    // A SystemId that is not a whole number makes int.Parse throw. The outer catch
                    // then returns a failed reply, and any remaining users and the map deletion
                    // are skipped.
                    ClearUserPermissions(coreObjects, affectedUser.Cos.Trim(), int.Parse(affectedUser.SystemId.Trim()), affectedUser.UserId.Trim());
                }
            }

            // Runs after all users are processed, so the map rows are removed only once every
            // database user drop has been attempted.
            DeleteRolesFromSEQURMAP(coreObjects, rolenamesToDelete);
        }

        private void DeleteRolesFromSEQURMAP(ICoreObjects coreObjects, List<string> rolenamesToDelete)
        {
            using (SystemDatabase dbSystem = new SystemDatabase(coreObjects))
            {
                if (dbSystem.OpenDatabase())
                {
                    // Removes the rows for the missing roles for every user, not only the users
                    // whose database user was dropped.
                    List<SystemUserRoleMap> musthavedeleted = dbSystem.SystemUserRoleMaps.Where(x => rolenamesToDelete.Contains(x.RoleName)).ToList();
                    if (musthavedeleted.Count > 0)
                    {
                        // The table lock is held around the removal and save, then released.
                        dbSystem.LockTables(TableLockingMode.LockForUpdateAndDelete, SystemTables.SEQURMAP);

                        dbSystem.SystemUserRoleMaps.RemoveRange(musthavedeleted);
                        dbSystem.SaveChanges();

                        dbSystem.UnlockTables(SystemTables.SEQURMAP);
                    }
                }
            }
        }

        /// <summary>
        /// Reads without change tracking. Ids with no SystemUserControl row are left out of the
        /// result, and an empty list comes back if the database cannot be opened.
        /// </summary>
        private static List<SystemUserControl> GetAffectedUsers(ICoreObjects coreObjects, string systemCode, List<int> affectedUsers)
        {
            List<SystemUserControl> reply = new List<SystemUserControl>();

            using (var dbSystem = new SystemDatabase(coreObjects))
            {
                string connectionString = coreObjects.Databases.GetOperaSystemConnectionString(systemCode);

                if (dbSystem.OpenDatabaseWithConnectionString(connectionString))
                {
                    reply = dbSystem.SystemUserControls.AsNoTracking()
                        .Where(x => affectedUsers.Contains(x.RecordId)).ToList();
                }
            }

            return reply;
        }

        /// <summary>
        /// Reads every role map row without tracking. An empty list, which skips all further work,
        /// comes back if the system database cannot be opened.
        /// </summary>
        private static List<SystemUserRoleMap> GetAllSEQURMAP(ICoreObjects coreObjects, string systemCode)
        {
            List<SystemUserRoleMap> reply = new List<SystemUserRoleMap>();

            using (var dbSystem = new SystemDatabase(coreObjects))
            {
                string connectionString = coreObjects.Databases.GetOperaSystemConnectionString(systemCode);

                if (dbSystem.OpenDatabaseWithConnectionString(connectionString))
                {
                    reply = dbSystem.SystemUserRoleMaps.AsNoTracking()                    
                        .ToList();
                }
            }

            return reply;
        }
      
        void WriteTrace(ICoreObjects coreObjects, string message)
        {
            // Each trace line is prefixed with the local time.
            coreObjects.Logging.WriteTrace($"{DateTime.Now} - {message}");
        }
    }
}
