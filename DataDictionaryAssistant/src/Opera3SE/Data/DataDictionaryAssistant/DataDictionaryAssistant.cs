/*
 * Builds the fixed set of data-query permissions that give user roles select access to queries in
 * the system database, plus a helper that does the same for tables. The
 * UserRoleDataQueryPermissions property fills its cache on first read by calling
 * GetUserRoleDataQueryPermissions. That method calls AddUserRoleDataQueryPermission once per role
 * and query pair. Each call resolves both names and appends an entry only when both resolve. The
 * cached list is then returned on every later read of the same instance.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant
{
    public partial class DataDictionaryAssistant : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant
    {
        #region Fields

        /// <summary>
        /// Cache behind UserRoleDataQueryPermissions; null means it has not been built yet, and the
        /// getter fills it once and returns it from then on.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleDataQueryPermission> _userRoleDataQueryPermissions = null;

        #endregion

        #region Properties


        #endregion

        #region Private Functions

        /// <summary>
        /// Appends a table permission for the named role and table, mapping hasAccess true to
        /// GrantSelect and false to DenySelect. If either lookup gives null, nothing is added and
        /// no error is raised, so a misspelled name silently drops the entry.
        /// </summary>
        private void AddUserRoleTablePermission(System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleTablePermission> permissions, CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase database, string userRoleName, string tableName, bool hasAccess)
        {
            var userRole = this.UserRoles[userRoleName];
            var table = database.Tables(tableName);

            if (userRole != null && table != null)
            {
                // The permission keeps the resolved role and table objects rather than their
                // names, so it reflects whatever the two lookups returned.
                var itemPermission = new Permissions.UserRoleTablePermission(userRole, table, hasAccess ? CodeGeneratorInterfaces.DataDictionaryAssistant.UserRolePermissionTypes.GrantSelect : CodeGeneratorInterfaces.DataDictionaryAssistant.UserRolePermissionTypes.DenySelect);
                permissions.Add(itemPermission);
            }
        }

        #endregion

        #region User Role Data Query Permission Functions

        /// <summary>
        /// Read-only view over the permission list, built lazily on first access; once it exists,
        /// every read returns the same instance.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleDataQueryPermission> UserRoleDataQueryPermissions
        {
            get
            {
                // If building throws, the field stays null and the next read tries again from
                // scratch.
                if (_userRoleDataQueryPermissions == null)
                {
                    var permissions = GetUserRoleDataQueryPermissions();
                    // AsReadOnly wraps the list instead of copying it, and the local list goes out
                    // of scope here, so the wrapper's contents stay as built.
                    _userRoleDataQueryPermissions = permissions.AsReadOnly();
                }
                return _userRoleDataQueryPermissions;
            }
        }

        /// <summary>
        /// Lists every role and query pair to grant. The same 16 role names are paired first with
        /// "XRL companies" and then with "XRL users", all with hasAccess true, so every entry is
        /// GrantSelect. The result holds at most 32 entries, in call order; pairs whose role or
        /// query cannot be found are left out, so the count can be lower.
        /// </summary>
        private System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleDataQueryPermission> GetUserRoleDataQueryPermissions()
        {
            var permissions = new System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleDataQueryPermission>();

            // SystemDatabase is read through the interface type on each call; the role strings
            // must equal the Name values the role models return, such as "BOMProcessor" in
            // BOMProcessorUserRoleModel.
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "BOMProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "CashbookProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "CRMProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "FixedAssetsProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "Guest", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "InvoicingSOPProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "JobCostingProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "NominalProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PayrollProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PersonnelProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "POPProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PurchaseProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SalesProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "StockProcessor", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SystemAdmin", "XRL companies", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SystemProcessor", "XRL companies", true);

            // Second block, same role order, now for "XRL users", so all of its entries follow the
            // "XRL companies" entries in the list.
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "BOMProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "CashbookProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "CRMProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "FixedAssetsProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "Guest", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "InvoicingSOPProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "JobCostingProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "NominalProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PayrollProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PersonnelProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "POPProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "PurchaseProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SalesProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "StockProcessor", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SystemAdmin", "XRL users", true);
            AddUserRoleDataQueryPermission(permissions, ((CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this).SystemDatabase, "SystemProcessor", "XRL users", true);

            return permissions;
        }

        /// <summary>
        /// Same pattern as AddUserRoleTablePermission but for data queries, which are found by
        /// scanning DataQueries() instead of by a direct name lookup.
        /// </summary>
        private void AddUserRoleDataQueryPermission(System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleDataQueryPermission> permissions, CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase database, string userRoleName, string dataQueryName, bool hasAccess)
        {
            var userRole = this.UserRoles[userRoleName];
            // Matches by exact, case-sensitive string equality and takes the first hit, so if two
            // queries share a name only the earlier one gets the permission; no match yields null.
            var dataQuery = database.DataQueries().FirstOrDefault(d => d.Name == dataQueryName);

            // Both must resolve; for example, if "Guest" cannot be found, its two entries are
            // simply absent and the list shrinks from 32 to 30.
            if (userRole != null && dataQuery  != null)
            {
                var itemPermission = new Permissions.UserRoleDataQueryPermission(userRole, dataQuery, hasAccess ? CodeGeneratorInterfaces.DataDictionaryAssistant.UserRolePermissionTypes.GrantSelect : CodeGeneratorInterfaces.DataDictionaryAssistant.UserRolePermissionTypes.DenySelect);
                permissions.Add(itemPermission);
            }
        }

        #endregion
    }
}
