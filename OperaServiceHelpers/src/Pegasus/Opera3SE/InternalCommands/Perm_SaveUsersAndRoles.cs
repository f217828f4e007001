/*
 * Applies a batch of user-to-role mapping changes sent as a multi-part message. A ParamCommand
 * part supplies settings such as the domain group, and a UserRolesMessageCommand part carries the
 * mappings and an Action of createuserrole or removeuserrole. Creation handles mappings with no
 * record id, and removal handles mappings that have one. For mappings flagged as SQL Server roles,
 * the SQL user named opera_se_user_ plus the lowercased user is created, granted, revoked or
 * dropped, first in each of the user's company databases and then in the System database. The
 * System role map row is added or deleted last.
 */
using OperaServiceHelpers.Utilities;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;


namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Save users and their role mapping
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.SaveUsersAndRoles", Description = "Save users and their role mapping")]
    internal sealed class Perm_SaveUsersAndRoles : IServerHelper
    {
        /// <summary>
        /// Dispatches on the lowercased Action, so 'CreateUserRole' and 'createuserrole' take the
        /// same path. An Action matching neither case, an empty Action or a missing
        /// UserRolesMessage leaves the initial success reply untouched. Any exception that reaches
        /// here becomes a failed reply carrying the exception message, including those thrown out
        /// of ProcessRemoveRoleMap, which has no handler of its own.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            coreObjects.Logging.PreventLogAutoDiscard();
            try
            {
                var payload = details as MultiPartMessage;

                // Parts are picked by CommandName rather than by position. The DomainGroupSetting
                // read from this part is what the create path checks domain membership against.
                var paramPart = (details as MultiPartMessage).Parts.Where(x => x.CommandName == "ParamCommand").FirstOrDefault();
                var paramParts = paramPart.Details as NamedStringsMessage;

                var domainGroupSetting = paramParts.GetItem("DomainGroupSetting");
                var companyId = paramParts.GetItem("CompanyId");
                var systemId = paramParts.GetItem("SystemId");
                var userId = paramParts.GetItem("UserId");
                var windomuser = paramParts.GetItem("WinDomUser");

                var usrRoleMsgPart = payload.Parts.Where(x => x.CommandName == "UserRolesMessageCommand").FirstOrDefault();
                var userRoleParts = usrRoleMsgPart.Details as UserRolesMessage;

                if (userRoleParts != null && !string.IsNullOrEmpty(userRoleParts.Action))
                {
                    UserRolesUtil.WriteTrace(coreObjects, "Payload Action : " + userRoleParts.Action.ToLower());

                    var requestType = userRoleParts.Action.ToLower();
                    switch (requestType)
                    {
                        case "createuserrole":
                            reply = ProcessCreateRoleMap(userRoleParts, domainGroupSetting, coreObjects);
                            break;
                        case "removeuserrole":
                            reply = ProcessRemoveRoleMap(userRoleParts, coreObjects);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                reply.MessageText = e.Message;
                reply.Success = false;
            }

            return reply;
        }
        /// <summary>
        /// Goes through every mapping but only acts on new ones, meaning those with a UserRoleMapId
        /// of 0. A mapping qualifies for SQL Server work when it is a SQL Server role and its
        /// Windows domain user is non-blank and belongs to the configured domain group. For these,
        /// the SQL user is created and given the role in each of the user's company databases, then
        /// in the System database. The System role map row is written for every new mapping,
        /// whatever the SQL Server outcome. The first exception stops the loop and is logged as a
        /// failed reply, and rows saved for earlier mappings stay saved.
        /// </summary>
        private SimpleMessage ProcessCreateRoleMap(UserRolesMessage payload, string domainGroupSetting, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            try
            {
                foreach (UserRolesMessage.UserRolesMap mapping in payload.UserRolesMaps)
                {
                    // find if the record is a new record that has been added.
                    if (mapping.UserRoleMapId == 0)
                    {
                        // A null domain user becomes empty so the Trim calls below cannot fail. A
                        // name made only of spaces counts as no domain user and skips the SQL
                        // Server work.
                        var winDomUser = mapping.WindowsDomainUser ?? string.Empty;

                        if (mapping.IsSQLServerRole != null)
                        {
                            if (mapping.IsSQLServerRole.Value)
                            {
                                if (!string.IsNullOrEmpty(winDomUser.Trim()))
                                {
                                    // Check if domain security is enabled.
                                    if (UserRolesUtil.CheckUserExistsInDomainGroup(coreObjects, domainGroupSetting, winDomUser.Trim()))
                                    {
                                        // get seq user
                                        // get the list of assigned companies for the user
                                        // For each of the company being assigned to user create a user and assign.
                                        var seqUserSeqUser = "opera_se_user_" + mapping.User.ToLower();
                                        // The role is passed as the lowercased role name alone.
                                        // For example, Rolename 'Sales' gives ['sales'].
                                        var assignedRoles = new List<string>() { mapping.Rolename.ToLower() };

                                        var companies = GetUserCompanies(mapping.UserId, coreObjects);
                                        foreach (var c in companies)
                                        {
                                            // Each company gets its own context, which is disposed
                                            // before the next one opens. A company database that
                                            // fails to open is skipped without error.
                                            using (var ctx = new CompanyDatabase(coreObjects))
                                            {
                                                if (ctx.OpenDatabase(mapping.SystemId, c.ToString()))
                                                {
                                                    UserRolesUtil.CreateCompanySQLDatabaseUser(ctx, seqUserSeqUser, winDomUser);
                                                    UserRolesUtil.AssignCompanyDatabaseUserToRoles(ctx, seqUserSeqUser, assignedRoles);
                                                }
                                            }
                                        }

                                        using (var ctx = new SystemDatabase(coreObjects))
                                        {
                                            if (ctx.OpenDatabase())
                                            {
                                                UserRolesUtil.CreateSystemSQLDatabaseUser(ctx, seqUserSeqUser, winDomUser);
                                                UserRolesUtil.AssignSystemDatabaseUserToRoles(ctx, seqUserSeqUser, assignedRoles);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // ============== Save Syst User Role Map on System Database. =============

                        AddNewSystemUserRoleMaps(mapping.Rolename, mapping.UserId, coreObjects);
                    }
                }
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Processing new roles mapping failed", ex);
                reply.Success = false;
                reply.MessageText = ex.Message;
            }

            return reply;
        }

        /// <summary>
        /// Acts only on mappings that already have a record id. For SQL Server roles, it first
        /// counts the user's rows in the System role map table. Then, in each of the user's company
        /// databases and finally in the System database, it either drops the SQL user or removes it
        /// from the prefixed role. The map row is deleted after that. With no exception handler
        /// here, a failure stops the loop and Execute reports it, while mappings handled before the
        /// failure remain committed.
        /// </summary>
        private SimpleMessage ProcessRemoveRoleMap(UserRolesMessage payload, ICoreObjects coreObjects)
        {
            var reply = new SimpleMessage { Success = true };

            foreach (UserRolesMessage.UserRolesMap mapping in payload.UserRolesMaps)
            {
                // Only existing records can be removed.
                if (mapping.UserRoleMapId != 0)
                {
                    if (mapping.IsSQLServerRole != null)
                    {
                        if (mapping.IsSQLServerRole.Value)
                        {
                            // Both names are built from the mapping. For example, User 'JSmith'
                            // and Rolename 'Sales' give opera_se_user_jsmith and
                            // opera_se_role_sales.
                            var seqUserSeqUser = "opera_se_user_" + mapping.User.ToLower();
                            var roleToUnAssign = "opera_se_role_" + mapping.Rolename.ToLower();
                            var winDomUser = mapping.WindowsDomainUser;

                            bool hasOtherRolesMapping = false;

                            using (var ctx = new SystemDatabase(coreObjects))
                            {
                                if (ctx.OpenDatabase())
                                {
                                    // The count is taken before RemoveSystemUserRoleMaps runs, so
                                    // the row still present is included. With exactly one row, the
                                    // SQL user is dropped from each database below. With more
                                    // rows, it is only unassigned from this role.
                                    hasOtherRolesMapping =
                                        ctx.SystemUserRoleMaps
                                            .Where(x => x.UserId == mapping.UserId).Count() == 1;
                                }
                            }


                            List<string> assignedRoles = new List<string>() { roleToUnAssign };

                            var companies = GetUserCompanies(mapping.UserId, coreObjects);
                            foreach (var c in companies)
                            {
                                using (var ctx = new CompanyDatabase(coreObjects))
                                {
                                    if (ctx.OpenDatabase(mapping.SystemId, c.ToString()))
                                    {

                                        if (hasOtherRolesMapping)
                                        {
                                            UserRolesUtil.DropCompanySQLDatabaseUser(ctx, seqUserSeqUser);
                                            // The trace labels the company as C, then the
                                            // two-digit system id, then the company character. For
                                            // example, SystemId 3 and company 'A' give 'Database:
                                            // C03A - '.
                                            UserRolesUtil.WriteTrace(coreObjects, $"Database: C{mapping.SystemId:D2}{c} - {String.Empty}");
                                        }
                                        else
                                        {
                                            UserRolesUtil.UnAssignCompanyDatabaseUserFromRoles(ctx, seqUserSeqUser, assignedRoles);
                                            UserRolesUtil.WriteTrace(coreObjects, $"Database: C{mapping.SystemId:D2}{c} - {String.Empty}");
                                        }
                                    }
                                }
                            }

                            using (var ctx = new SystemDatabase(coreObjects))
                            {
                                if (ctx.OpenDatabase())
                                {
                                    var rc = string.Empty;

                                    if (hasOtherRolesMapping)
                                    {
                                        UserRolesUtil.DropSystemSQLDatabaseUser(ctx, seqUserSeqUser);
                                        UserRolesUtil.WriteTrace(coreObjects, $"Database: System - {rc}");
                                    }
                                    else
                                    {
                                        UserRolesUtil.UnAssignSystemDatabaseUserFromRoles(ctx, seqUserSeqUser, assignedRoles);
                                        UserRolesUtil.WriteTrace(coreObjects, $"Database: System - {rc}");
                                    }
                                }
                            }
                        }
                    }

                    // The map row is deleted for every existing mapping, whether or not it is a
                    // SQL Server role, and only after the database users have been handled.
                    RemoveSystemUserRoleMaps(mapping.UserRoleMapId, coreObjects);
                }
            }
            return reply;
        }

        /// <summary>
        /// Reads the Cos column of the user's control record without tracking and splits it into
        /// single-character company codes. For example, Cos 'AB ' trims to 'AB' and gives ['A',
        /// 'B']. If the System database does not open, the list is empty and callers do no
        /// per-company work.
        /// </summary>
        private static List<string> GetUserCompanies(int userId, ICoreObjects coreObjects)
        {
            var companies = new List<string>();

            using (var ctx = new SystemDatabase(coreObjects))
            {
                if (ctx.OpenDatabase() == true)
                {
                    var assignedCompanies = ctx.SystemUserControls.AsNoTracking().Where(x => x.RecordId == userId).Select(x => x.Cos).FirstOrDefault().Trim();
                    companies.AddRange(assignedCompanies.Select(c => c.ToString()));
                }
            }

            return companies;
        }

        /// <summary>
        /// The table lock is held from before GetNewSystemUserRoleMap until after SaveChanges, so
        /// obtaining the new row and saving it both happen under that lock.
        /// </summary>
        private void AddNewSystemUserRoleMaps(string roleName, int userId, ICoreObjects coreObjects)
        {
            using (var ctx = new SystemDatabase(coreObjects))
            {
                if (ctx.OpenDatabase())
                {
                    ctx.LockTables(Opera3SE.Data.OperaORM.Core.TableLockingMode.PessimisticReadNolockWait, SystemTables.SystemUserRoleMap);
                    var newUser = ctx.GetNewSystemUserRoleMap();
                    newUser.RoleName = roleName;
                    newUser.UserId = userId;
                    ctx.SystemUserRoleMaps.Add(newUser);
                    ctx.SaveChanges();
                    ctx.UnlockTables(SystemTables.SystemUserRoleMap);
                }
            }
        }

        /// <summary>
        /// Deletes the role map row whose RecordId equals the mapping id, using the same lock
        /// pattern as AddNewSystemUserRoleMaps.
        /// </summary>
        private void RemoveSystemUserRoleMaps(int mappingRecordId, ICoreObjects coreObjects)
        {
            using (var ctx = new SystemDatabase(coreObjects))
            {
                if (ctx.OpenDatabase())
                {
                    ctx.LockTables(Opera3SE.Data.OperaORM.Core.TableLockingMode.PessimisticReadNolockWait, SystemTables.SystemUserRoleMap);
                    var newUser = ctx.SystemUserRoleMaps.Where(x => x.RecordId == mappingRecordId).FirstOrDefault();
                    ctx.SystemUserRoleMaps.Remove(newUser);
                    ctx.SaveChanges();
                    ctx.UnlockTables(SystemTables.SystemUserRoleMap);
                }
            }
        }
    }
}
