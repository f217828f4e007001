/*
 * Static helpers that keep SQL Server database users and role memberships in step with user
 * records and Active Directory groups. Query methods open a SystemDatabase per call and read
 * user-role maps or user control rows without change tracking. GetUserSQLServerRoles then keeps
 * only the role names that the dynamically loaded data dictionary assistant marks as SQL Server
 * roles. Statement builders produce T-SQL text to create, drop or alter users and to add or remove
 * role members, escaping quoted values and bracketed identifiers; the create, drop, assign and
 * unassign methods run that text on a system or company database context. Domain methods look up
 * groups and users through System.DirectoryServices.AccountManagement and turn any failure into
 * false, and ValidateUserDomainSecurity combines these checks, tracing why a user record was not
 * accepted.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Reflection;

namespace OperaServiceHelpers.Utilities
{
    internal static class UserRolesUtil
    {
        internal const string SQLUserPrefix = "opera_se_user";
        /// <summary>
        /// The assign methods build the database role name from this prefix: role " Sales " becomes
        /// opera_se_role_sales after trimming and lowercasing.
        /// </summary>
        internal const string SQLRolePrefix = "opera_se_role";
        internal const string SystemCode = "S";

        /// <summary>
        /// Resolves the assistant from a DLL at run time. The base folder is the executing
        /// assembly's folder, replaced by the trimmed contents of _AltLoad.txt when that file sits
        /// there; ModelLive and the fixed relative DLL path are then appended. The type is created
        /// by name, and the as-cast yields null if the created object does not implement
        /// IDataDictionaryAssistant.
        /// </summary>
        internal static IDataDictionaryAssistant GetDataDictionaryAssistant()
        {
            string altModelPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (File.Exists(Path.Combine(altModelPath, "_AltLoad.txt")))
            {
                // The file is expected to hold a directory path, and ModelLive is still appended
                // to it below. A file containing X gives the DLL path
                // X\ModelLive\ServerSupportFiles\DataDictionaryAssistant\DataDictionaryAssistant.dll.
                altModelPath = File.ReadAllText(Path.Combine(altModelPath, "_AltLoad.txt")).Trim();
            }

            altModelPath = Path.Combine(altModelPath, "ModelLive");

            return Assembly.LoadFrom(Path.Combine(altModelPath, @"ServerSupportFiles\DataDictionaryAssistant\DataDictionaryAssistant.dll"))
                        .CreateInstance(@"Pegasus.Opera3SE.Data.DataDictionaryAssistant.DataDictionaryAssistant") as Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant;

        }

        /// <summary>
        /// All sequrmaps
        /// </summary>
        /// <param name="coreObjects"></param>
        /// <param name="userId"></param>
        /// <param name="roleName"></param>
        /// <returns></returns>
        internal static List<SystemUserRoleMap> GetSystemUserRoleMaps(ICoreObjects coreObjects, int userId = 0, string roleName = null)
        {
            // Stays empty when the database cannot be opened, so callers cannot tell a failed open
            // from no matching rows.
            var maps = new List<SystemUserRoleMap>();
            using (var systemDatabase = new SystemDatabase(coreObjects))
            {
                if (systemDatabase.OpenDatabase())
                {
                    // A userId of 0 and a null or empty roleName each mean no filter on that
                    // column. UserId 5 with no role returns all maps for user 5; userId 0 with
                    // role R returns all maps for R; and neither returns the whole table.
                    if (userId != 0 && !string.IsNullOrEmpty(roleName))
                    {
                        maps = systemDatabase.SystemUserRoleMaps.AsNoTracking()
                            .Where(x => x.UserId == userId && x.RoleName == roleName).ToList();
                    }
                    else if (userId != 0)
                    {
                        maps = systemDatabase.SystemUserRoleMaps.AsNoTracking().Where(x => x.UserId == userId).ToList();
                    }
                    else if (!string.IsNullOrEmpty(roleName))
                    {
                        maps = systemDatabase.SystemUserRoleMaps.AsNoTracking().Where(x => x.RoleName == roleName).ToList();
                    }
                    else
                    {
                        maps = systemDatabase.SystemUserRoleMaps.AsNoTracking().ToList();
                    }
                }
            }
            return maps;
        }

        /// <summary>
        /// Get single SEQ user
        /// </summary>
        /// <param name="coreObjects"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        internal static SystemUserControl GetSeqUser(ICoreObjects coreObjects, int userId)
        {
            SystemUserControl user = null;
            // A userId of 0 returns null without opening the database; null is also returned when
            // the open fails or no row has that RecordId.
            if (userId != 0)
            {
                using (var systemDatabase = new SystemDatabase(coreObjects))
                {
                    if (systemDatabase.OpenDatabase())
                    {
                        user = systemDatabase.SystemUserControls.AsNoTracking().Where(x => x.RecordId == userId)
                                              .FirstOrDefault();
                    }
                }
            }
            return user;
        }

        /// <summary>
        /// Get users current sql server roles
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sequrmapList"></param>
        /// <returns></returns>
        internal static List<string> GetUserSQLServerRoles(int userId, List<SystemUserRoleMap> sequrmapList)
        {
            // Loads the data dictionary assistant afresh on every call. Map role names are trimmed
            // and compared exactly, case included, against the trimmed keys of UserRoles, and only
            // those whose value has IsSQLServerRole true are kept. So "Admin " matches key "Admin"
            // but not "admin". Duplicate map rows for the same role give duplicate entries, and a
            // null RoleName makes Trim throw.
            var userroles = new List<string>();
            var dataAssist = GetDataDictionaryAssistant();
            foreach (string role in sequrmapList.Where(x => x.UserId == userId).Select(x => x.RoleName.Trim()).ToList())
            {
                if (dataAssist.UserRoles.Any(x => x.Key.Trim() == role.Trim() && x.Value.IsSQLServerRole == true))
                {
                    userroles.Add(role.Trim());
                }
            }
            return userroles;
        }

        /// <summary>
        /// Drop company sql server user for sequsl record
        /// </summary>
        /// <param name="companyContext"></param>
        /// <param name="sqlUsername"></param>
        internal static void DropCompanySQLDatabaseUser(CompanyDatabase companyContext, string sqlUsername)
        {
            // The generated statement drops the user only if the principal exists, so calling it
            // for an absent user does nothing.
            var statement = GetSQLDropUserStatement(sqlUsername);
            companyContext.Database.ExecuteSqlCommand(statement);
        }

        /// <summary>
        /// Drop system sql server user for sequsl record
        /// </summary>
        /// <param name="systemDatabase"></param>
        /// <param name="sqlUsername"></param>
        internal static void DropSystemSQLDatabaseUser(SystemDatabase systemDatabase, string sqlUsername)
        {
            var statement = GetSQLDropUserStatement(sqlUsername);
            systemDatabase.Database.ExecuteSqlCommand(statement);
        }

        /// <summary>
        /// Create sql server user for sequsl record
        /// </summary>
        /// <param name="systemDatabase"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="domainUser"></param>
        internal static void CreateSystemSQLDatabaseUser(SystemDatabase systemDatabase, string sqlUsername, string domainUser)
        {
            // The statement creates the user, mapped to the given Windows login, only when no
            // principal of that name exists, so repeated calls leave an existing user unchanged.
            var createUserStatement = GetSQLStatementCreateUser(sqlUsername, domainUser);

            systemDatabase.Database.ExecuteSqlCommand(createUserStatement);
        }

        /// <summary>
        /// Create sql server user for sequsl record
        /// </summary>
        /// <param name="companyContext"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="domainUser"></param>
        internal static void CreateCompanySQLDatabaseUser(CompanyDatabase companyContext, string sqlUsername, string domainUser)
        {
            var createUserStatement = GetSQLStatementCreateUser(sqlUsername, domainUser);

            companyContext.Database.ExecuteSqlCommand(createUserStatement);
        }

        /// <summary>
        /// Add user to sql server roles
        /// </summary>
        /// <param name="companyContext"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="sqlServerRoles"></param>
        internal static void AssignCompanyDatabaseUserToRoles(CompanyDatabase companyContext, string sqlUsername, List<string> sqlServerRoles)
        {
            // Each role runs as its own command; if one throws, roles earlier in the list stay
            // assigned and later ones are skipped.
            foreach (var role in sqlServerRoles)
            {
                var assignRoleStatement = GetSQLStatementAddUserToRole($"{SQLRolePrefix}_{role.Trim().ToLower()}", sqlUsername);
                companyContext.Database.ExecuteSqlCommand(assignRoleStatement);
            }
        }

        /// <summary>
        /// Add user to sql server roles
        /// </summary>
        /// <param name="systemDatabase"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="sqlServerRoles"></param>
        internal static void AssignSystemDatabaseUserToRoles(SystemDatabase systemDatabase, string sqlUsername, List<string> sqlServerRoles)
        {
            // Builds the same prefixed, lowercased role names as the company version, but runs
            // them against the system database.
            foreach (var role in sqlServerRoles)
            {
                var assignRoleStatement = GetSQLStatementAddUserToRole($"{SQLRolePrefix}_{role.Trim().ToLower()}", sqlUsername);
                systemDatabase.Database.ExecuteSqlCommand(assignRoleStatement);
            }
        }

        /// <summary>
        /// Remove user from sql server roles
        /// </summary>
        /// <param name="companyContext"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="sqlServerRoles"></param>
        internal static void UnAssignCompanyDatabaseUserFromRoles(CompanyDatabase companyContext, string sqlUsername, List<string> sqlServerRoles)
        {
            foreach (var role in sqlServerRoles)
            {
                // Here the role name is only trimmed and lowercased, with no SQLRolePrefix added,
                // so the list must already hold the full database role names.
                var unAssignStatement = GetSQLStatementDropUserFromRole(role.Trim().ToLower(), sqlUsername);
                companyContext.Database.ExecuteSqlCommand(unAssignStatement);
            }
        }

        /// <summary>
        /// Remove user from sql server roles
        /// </summary>
        /// <param name="systemDatabase"></param>
        /// <param name="sqlUsername"></param>
        /// <param name="sqlServerRoles"></param>
        internal static void UnAssignSystemDatabaseUserFromRoles(SystemDatabase systemDatabase, string sqlUsername, List<string> sqlServerRoles)
        {
            foreach (var role in sqlServerRoles)
            {
                var unAssignStatement = GetSQLStatementDropUserFromRole(role.Trim().ToLower(), sqlUsername);
                systemDatabase.Database.ExecuteSqlCommand(unAssignStatement);
            }
        }

        internal static string GetSQLStatementCheckRole(string sqlrolename)
        {
            // DATABASE_PRINCIPAL_ID returns NULL when no principal of that name exists in the
            // current database, so the result shows whether the role is present.
            var sqlStatement = $"SELECT DATABASE_PRINCIPAL_ID('{EscapeLiteral(sqlrolename.Trim())}');";
            return sqlStatement;
        }

        internal static string GetSQLStatementCreateUser(string sqluser, string windowsDomainUser)
        {
            // The name is escaped as a string literal in the existence check and as a bracketed
            // identifier in CREATE USER. For example, sqluser "a'b]" yields
            // DATABASE_PRINCIPAL_ID('a''b]') and [a'b]]].
            var sqlStatement = $"If DATABASE_PRINCIPAL_ID('{EscapeLiteral(sqluser.Trim())}') IS NULL " +
                               $"CREATE USER [{EscapeIdentifier(sqluser.Trim())}] FOR LOGIN [{EscapeIdentifier(windowsDomainUser.Trim())}];";
            return sqlStatement;
        }

        internal static string GetSQLDropUserStatement(string sqluser)
        {
            var sqlStatement = $"If DATABASE_PRINCIPAL_ID('{EscapeLiteral(sqluser.Trim())}') IS NOT NULL DROP USER [{EscapeIdentifier(sqluser.Trim())}];";
            return sqlStatement;
        }

        internal static string GetSQLStatementAddUserToRole(string rolename, string sqluser)
        {
            // Both arguments are passed as quoted string literals, role first and member second.
            var sqlStatement = $"EXEC sp_addrolemember '{EscapeLiteral(rolename.Trim())}', '{EscapeLiteral(sqluser.Trim())}';";
            return sqlStatement;
        }

        /// <summary>
        /// IS_ROLEMEMBER returns 1 only when the user belongs to the role and NULL for an unknown
        /// role, so sp_droprolemember runs only for an existing membership.
        /// </summary>
        internal static string GetSQLStatementDropUserFromRole(string rolename, string sqluser)
        {
            //Must check that dropping roomember wont cause an exception
            var sqlStatement = $"if (IS_ROLEMEMBER ('{EscapeLiteral(rolename.Trim())}', '{EscapeLiteral(sqluser.Trim())}') = 1) " +
                               $"EXEC sp_droprolemember '{EscapeLiteral(rolename.Trim())}', '{EscapeLiteral(sqluser.Trim())}'; ";
            return sqlStatement;
        }

        internal static string GetSQLStatementAlterLogon(string sqluser, string windomuser)
        {
            // Runs only when the user exists, then rebinds it to the given login and sets its
            // name. The existence check trims sqluser, while the login and Name values are escaped
            // but used as passed.
            var sqlStatement = $"If DATABASE_PRINCIPAL_ID('{EscapeLiteral(sqluser.Trim())}') IS NOT NULL " +
                               $"ALTER USER [{EscapeIdentifier(sqluser.Trim())}] WITH Login = [{EscapeIdentifier(windomuser)}], Name = [{EscapeIdentifier(sqluser)}];";
            return sqlStatement;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for use inside '...' literals, so a'b becomes a''b; null
            // passes through and interpolates as an empty string.
            return value?.Replace("'", "''");
        }

        private static string EscapeIdentifier(string value)
        {
            // Doubles closing brackets for use inside [...] identifiers, so a]b becomes a]]b.
            return value?.Replace("]", "]]");
        }

        /// <summary>
        /// Check if user exists in domain group
        /// </summary>
        /// <param name="coreObjects"></param>
        /// <param name="domainGroup"></param>
        /// <param name="domainUser"></param>
        /// <returns></returns>
        internal static bool CheckUserExistsInDomainGroup(ICoreObjects coreObjects, string domainGroup, string domainUser)
        {
            // Both inputs must be non-empty; otherwise the method returns false without any
            // lookup.
            if (string.IsNullOrEmpty(domainGroup))
            {
                return false;
            }

            if (string.IsNullOrEmpty(domainUser))
            {
                return false;
            }

            bool ret = false;
            var domain = string.Empty;
            var group = string.Empty;
            try
            {
                // The group setting must have the form DOMAIN\GROUP, and a value without a
                // backslash returns false. With more than one backslash only the first two parts
                // are used, so A\B\C checks group B in domain A.
                if (domainGroup.Contains(@"\"))
                {
                    var splitUser = domainGroup.Split('\\');
                    domain = splitUser[0];
                    group = splitUser[1];
                    if (UserExistsInDomainGroup(domain, group, domainUser))
                    {
                        ret = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and reported as "not a member" instead of being thrown.
                coreObjects.Logging.WriteError($"Could not access domain group {domainGroup}", ex);
            }

            return ret;
        }

        /// <summary>
        /// Check domain group exists
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        internal static bool DomainGroupExists(string domain, string group)
        {
            // Returns true only when the domain can be reached and a group with that identity is
            // found; every exception, including an unreachable server, gives false.
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(group))
            {
                return false;
            }

            bool ret = false;
            try
            {
                var adCtx = new PrincipalContext(ContextType.Domain, domain);
                if (adCtx != null && GroupPrincipal.FindByIdentity(adCtx, group) != null)
                {
                    ret = true;
                }
            }
            catch (PrincipalServerDownException)
            {
            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// Check if user exists in group
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="group"></param>
        /// <param name="domainUser"></param>
        /// <returns></returns>
        internal static bool UserExistsInDomainGroup(string domain, string group, string domainUser)
        {
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(group) || string.IsNullOrEmpty(domainUser))
            {
                return false;
            }

            bool ret = false;
            try
            {
                // The user and the group are both resolved in the same domain context, and
                // groupPrincipal holds the user principal found for domainUser. True requires that
                // user to be found and IsMemberOf the group to succeed; any exception, including
                // an unreachable domain server, gives false.
                var adCtx = new PrincipalContext(ContextType.Domain, domain);
                var groupPrincipal = System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(adCtx, domainUser);
                var groupToCheck = GroupPrincipal.FindByIdentity(adCtx, group);

                if (groupPrincipal != null)
                {
                    if (groupPrincipal.IsMemberOf(groupToCheck))
                    {
                        ret = true;
                    }
                }
            }
            catch (PrincipalServerDownException)
            {

            }
            catch
            {

            }

            return ret;
        }


        /// <summary>
        /// Check whether to do the sql update for this sequsl record
        /// </summary>
        /// <param name="coreObjects"></param>
        /// <param name="userRecordId"></param>
        /// <param name="domainUser"></param>
        /// <param name="domainGroupSetting"></param>
        internal static bool ValidateUserDomainSecurity(ICoreObjects coreObjects, int userRecordId, string domainUser, string domainGroupSetting)
        {
            // Returns true only when the user has a domain name, a domain group setting is
            // supplied and membership is confirmed. Each other case writes a trace naming the user
            // record id and returns false; for example, record 12 with no domain name traces "User
            // : 12 has no domain name set."
            if (!string.IsNullOrEmpty(domainUser))
            {
                if (!string.IsNullOrEmpty(domainGroupSetting))
                {
                    if (CheckUserExistsInDomainGroup(coreObjects, domainGroupSetting, domainUser))
                    {
                        return true;
                    }
                    else
                    {
                        WriteTrace(coreObjects, $"User : {userRecordId} with Domain : {domainUser} does not exist is domain group.");
                    }
                }
                else
                {
                    WriteTrace(coreObjects, $"User : {userRecordId} was not processed due to missing Domain Group Setting.");
                }
            }
            else
            {
                WriteTrace(coreObjects, $"User : {userRecordId} has no domain name set.");
            }

            return false;
        }

        /// <summary>
        /// Write trace
        /// </summary>
        /// <param name="coreObjects"></param>
        /// <param name="message"></param>
        internal static void WriteTrace(ICoreObjects coreObjects, string message)
        {
            // Does nothing when coreObjects or its Logging is null; otherwise the message is
            // prefixed with the current local time in the culture's default format.
            if (coreObjects != null && coreObjects.Logging != null)
            {
                coreObjects.Logging.WriteTrace($"{DateTime.Now} - {message}");
            }
        }

    }
}
