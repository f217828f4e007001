/*
 * Builds the permission model for one table. For each role whose resolved access is visible, it
 * adds a role-to-SQL-keyword pair, and it adds a feedback message as a SQL literal. Roles are
 * granted only when the table is marked read-only in monitor. Otherwise the model carries just the
 * table name and an empty literal message.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater
{
    class TablePermissionsModelMapper
    {
        public TablePermissionsModel BuildModel(DDTableModel table, List<DDUserRoleModel> roles)
        {
            TablePermissionsModel model = new TablePermissionsModel();
            model.TableName = table[TableElement.Name].Value;

            if (table[TableElement.IsReadOnlyInMonitor].Value == "Yes")
            {
                // Permissions are resolved from the given roles, the table's explicit permissions
                // and its monitor table permissions setting.
                IEnumerable<PermissionsHelper.ModelPermission> modelPermissions = PermissionsHelper.GetAllModelPermissions(roles, table.Permissions, table[TableElement.MonitorTablePermissions].Value);
                foreach (PermissionsHelper.ModelPermission permission in modelPermissions.Where(p => p.CurrentAccess == "Visible"))
                {
                    // Because only "Visible" entries reach this line, GetPermissionSql yields
                    // "GRANT" for each of them.
                    model.RoleAccessList.Add(new KeyValuePair<string, string>(permission.SqlServerRoleName, GetPermissionSql(permission.CurrentAccess)));
                }

                // The message lists the roles' RoleName values, while the grant list uses their
                // SQL Server role names.
                List<string> roleWithAccess = modelPermissions.Where(p => p.CurrentAccess == "Visible").Select(p => p.RoleName).ToList();
                if (roleWithAccess.Count > 0)
                {
                    model.FeedbackMessage = string.Format("Granting read-only access to user role(s): {0}",string.Join(", ", roleWithAccess)).ToSqlLiteralValue();
                }
                else
                {
                    // With no visible roles, the message is still set to an empty literal, so the
                    // model always carries a SQL literal value.
                    model.FeedbackMessage = string.Empty.ToSqlLiteralValue();
                }

            }
            else
            {
                model.FeedbackMessage = string.Empty.ToSqlLiteralValue();
            }

            return model;
        }

        private string GetPermissionSql(string permission)
        {
            return permission == "Visible" ? "GRANT" : "DENY";
        }
    }
}
