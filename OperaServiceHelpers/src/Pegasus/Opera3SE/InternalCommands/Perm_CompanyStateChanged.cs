/*
 * Keeps company-level SQL Server database users in step with the deleted state of a company.
 * Execute checks the CompanyId, SystemId and State items of the request and dispatches on State:
 * "2" drops each affected user's SQL user in the company database, "1" recreates it and reassigns
 * its roles, and any other value fails. Both paths pick users the same way. They load the role
 * maps, read the system database's user-control rows for the system, the company and the role
 * holders, and act only for users holding at least one role flagged as a SQL Server role in the
 * data dictionary. Exceptions from either path are caught in Execute and reported as the response
 * text.
 */
namespace Pegasus.Opera3SE.InternalCommands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Pegasus.Opera3SE.IMS.Messages;

    using Pegasus.Opera3SE.Commands;

    using OperaServiceHelpers.Utilities;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using Pegasus.Opera3SE.Data.OperaORM.System.Models;

    /// <summary>
    /// Exported through MEF as an IServerHelper under the helper name Perm.CompanyStateChanged.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Perm.CompanyStateChanged", Description = "This is called to update database security when state of a company is changed")]
    internal sealed class Perm_CompanyStateChanged : IServerHelper
    {
        /// <summary>
        /// Main entrance to this helper.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage();
            response.Success = true;
            // Called before the try so it applies on every path, including the early returns.
            coreObjects.Logging.PreventLogAutoDiscard();

            try
            {
                var request = details as NamedStringsMessage;

                // DomainGroupSetting is not validated here; only the restore path uses it, and
                // that path treats an empty value as nothing to do.
                var domainGroupSetting = request.GetItem("DomainGroupSetting");
                var companyId = request.GetItem("CompanyId");
                var systemId = request.GetItem("SystemId");    
                var state = request.GetItem("State"); // 0 = Delete; 1 = UndoDelete; 2 = SoftDelete                       

                // The three required items are checked in order and only the first missing one is
                // reported, so with CompanyId and State both empty the message names CompanyId.
                if (string.IsNullOrEmpty(companyId))
                {
                    response.Success = false;
                    response.MessageText = "CompanyId was not provided";
                    return response;
                }

                if (string.IsNullOrEmpty(systemId))
                {
                    response.Success = false;
                    response.MessageText = "SystemId was not provided";
                    return response;
                }

                if (string.IsNullOrEmpty(state))
                {
                    response.Success = false;
                    response.MessageText = "State was not provided";
                    return response;
                }

                // Only "2" and "1" are acted on; any other value, "0" included, falls to the
                // failure branch below.
                if(state == "2") // SoftDelete state
                {
                    // The SimpleMessage returned by the process methods is not inspected, so the
                    // response stays successful unless they throw.
                    ProcessSoftDeletedCompany(systemId, companyId, coreObjects);
                }
                else if(state == "1") // Company has been restored
                {
                    ProcessUndoDeletedCompany(systemId, companyId, domainGroupSetting, coreObjects);
                }
                else
                {
                    response.Success = false;
                    response.MessageText = $"State {state} was is not valid.";
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here with its message as the response text, including a
                // failed int.Parse of SystemId inside the process methods.
                response.MessageText = ex.Message;
                response.Success = false;
            }
           
            return response;
        }

        /// <summary>
        /// This will drop all SQL users that have been assigned when a company is soft deleted
        /// </summary>
        /// <param name="systemId"></param>
        /// <param name="companyId"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        private SimpleMessage ProcessSoftDeletedCompany(string systemId, string companyId, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage();
            response.Success = true;

            int systemNumber = int.Parse(systemId);
            // The format right-aligns the number in a width of two and pads with a space, so 5
            // becomes " 5" and 12 stays "12". The query below compares this string with the stored
            // SystemId, so the two forms must match for any row to be found.
            systemId = $"{systemNumber,2}"; // Make the Systemnumber a 2 digit string - This is because these credentials were saved in the zusers.report columns when they were logged into opera via the UI

            // All role assignments are loaded once and reused, first to filter users and then to
            // look up each user's role names.
            List<SystemUserRoleMap> allRoleAssignments = UserRolesUtil.GetSystemUserRoleMaps(coreObjects);

            // With no assignments at all, nothing is dropped and the method returns success.
            if (allRoleAssignments.Count > 0)
            {
                var dictionaryWithRoleFlags = UserRolesUtil.GetDataDictionaryAssistant();

                var distinctUserWithRoles = allRoleAssignments.Select(x => x.UserId).Distinct().ToList();

                var systemOperaUsers = new List<SystemUserControl>();

                using (var db = new SystemDatabase(coreObjects))
                {
                    if (db.OpenDatabase())
                    {
                        // Rows must belong to this system, have companyId contained in the Cos
                        // string and have a RecordId among the role holders. If the system
                        // database does not open, the list stays empty and nothing is dropped.
                        systemOperaUsers = db.SystemUserControls.Where(x => x.SystemId == systemId && x.Cos.Contains(companyId) && distinctUserWithRoles.Contains(x.RecordId)).ToList();
                    }
                }

                foreach(var affectedUser in systemOperaUsers)
                {
                    // Role names are trimmed so they compare with the trimmed dictionary keys.
                    var userRoleMaps = allRoleAssignments.Where(x => x.UserId == affectedUser.RecordId).Select(x => x.RoleName.Trim()).ToList();

                    bool requiresCompanyUser = false;

                    foreach(var role in userRoleMaps)
                    {
                        // One role flagged IsSQLServerRole is enough to mark the user; the loop
                        // goes on, but nothing resets the flag.
                        if(dictionaryWithRoleFlags.UserRoles.Any(x=> x.Key.Trim() == role.Trim() && x.Value.IsSQLServerRole == true))
                        {
                            requiresCompanyUser = true;
                        }
                    }

                    if(requiresCompanyUser)
                    {                   
                        using (var db = new CompanyDatabase(coreObjects))
                        {
                            // The company database is opened once per affected user, using the
                            // parsed system number rather than the padded string.
                            if (db.OpenDatabase(systemNumber, companyId))
                            {
                                // The name comes from the trimmed, lower-cased UserId, so "ABC "
                                // gives opera_se_user_abc. The restore path builds the same name,
                                // so a dropped user and a recreated user match.
                                var sqlDatabaseUsername = $"opera_se_user_{affectedUser.UserId.Trim().ToLower()}";

                                UserRolesUtil.DropCompanySQLDatabaseUser(db, sqlDatabaseUsername);

                                UserRolesUtil.WriteTrace(coreObjects, $"DropCompanySQLDatabaseUser (sqlUsername = {sqlDatabaseUsername}, systemNumber = {systemNumber}, companyId = {companyId}).");
                            }
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// This will reinstate all SQL users that have been assigned when a company is restored 
        /// </summary>
        /// <param name="systemId"></param>
        /// <param name="companyId"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        private SimpleMessage ProcessUndoDeletedCompany(string systemId, string companyId, string domainGroupSetting, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage();
            response.Success = true;

            // With no domain group given, the restore is skipped and success is returned, so no
            // SQL users are recreated.
            if (string.IsNullOrEmpty(domainGroupSetting))
            {
                return response;
            }

            int systemNumber = int.Parse(systemId);
            // This uses the same padding as the soft-delete path, so both paths select the same
            // user-control rows.
            systemId = $"{systemNumber,2}"; // Make the Systemnumber a 2 digit string - This is because these credentials were saved in the zusers.report columns when they were logged into opera via the UI

            List<SystemUserRoleMap> allRoleAssignments = UserRolesUtil.GetSystemUserRoleMaps(coreObjects);

            if (allRoleAssignments.Count > 0)
            {
                var dictionaryWithRoleFlags = UserRolesUtil.GetDataDictionaryAssistant();

                var distinctUserWithRoles = allRoleAssignments.Select(x => x.UserId).Distinct().ToList();

                var systemOperaUsers = new List<SystemUserControl>();

                using (var db = new SystemDatabase(coreObjects))
                {
                    if (db.OpenDatabase())
                    {
                        systemOperaUsers = db.SystemUserControls.Where(x => x.SystemId == systemId && x.Cos.Contains(companyId) && distinctUserWithRoles.Contains(x.RecordId)).ToList();
                    }
                }

                foreach (var affectedUser in systemOperaUsers)
                {
                    // A null domain user becomes empty, so users without a Windows login are
                    // skipped by the check below.
                    var windowsUser = affectedUser.WindowsDomainUser ?? string.Empty;

                    // A user is restored only if the trimmed Windows login is found in the given
                    // domain group; the empty check comes first, so the group lookup is never made
                    // for an empty login.
                    if (!string.IsNullOrEmpty(windowsUser) && UserRolesUtil.CheckUserExistsInDomainGroup(coreObjects, domainGroupSetting, windowsUser.Trim()))
                    {
                        var userRoleMaps = allRoleAssignments.Where(x => x.UserId == affectedUser.RecordId).Select(x => x.RoleName.Trim()).ToList();

                        // Unlike the soft-delete path, the matching role names are kept here,
                        // because they are needed to reassign the user's roles.
                        List<string> rolesWhichRequireSQLUsers = new List<string>();

                        foreach (var role in userRoleMaps)
                        {
                            if (dictionaryWithRoleFlags.UserRoles.Any(x => x.Key.Trim() == role.Trim() && x.Value.IsSQLServerRole == true))
                            {
                                rolesWhichRequireSQLUsers.Add(role.Trim());
                            }
                        }

                        // A user whose roles include none flagged as SQL Server roles gets no SQL
                        // user.
                        if (rolesWhichRequireSQLUsers.Count > 0)
                        {
                            using (var db = new CompanyDatabase(coreObjects))
                            {
                                if (db.OpenDatabase(systemNumber, companyId))
                                {
                                    var sqlDatabaseUsername = $"opera_se_user_{affectedUser.UserId.Trim().ToLower()}";

                                    // The user is created first so that it exists before it is
                                    // added to each collected role.
                                    UserRolesUtil.CreateCompanySQLDatabaseUser(db, sqlDatabaseUsername, windowsUser);

                                    UserRolesUtil.AssignCompanyDatabaseUserToRoles(db, sqlDatabaseUsername, rolesWhichRequireSQLUsers);

                                    // The trace lists the assigned roles joined by commas, for
                                    // example "r1,r2".
                                    UserRolesUtil.WriteTrace(coreObjects, $"CreateCompanySQLDatabaseUser (sqlUsername = {sqlDatabaseUsername}, systemNumber = {systemNumber}, companyId = {companyId}, sqlServerRoles = {string.Join(",", rolesWhichRequireSQLUsers)}).");
                                }
                            }
                        }
                    }
                }
            }

            return response;
        }
    }
}
