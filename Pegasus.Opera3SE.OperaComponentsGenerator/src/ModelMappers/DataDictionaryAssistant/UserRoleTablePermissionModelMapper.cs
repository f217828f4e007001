/*
 * Turns a table and one role's permission on it into a permission model, matching the data query
 * mapper but with a table name in place of a query name.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using static Pegasus.Opera3SE.DataDictionaryHelper.Helpers.PermissionsHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    class UserRoleTablePermissionModelMapper
    {
        public UserRoleTablePermissionModel BuildModel(DDTableModel table, ModelPermission modelPermission)
        {
            // The database name stays raw. HasAccess is true only for an exact, case-sensitive
            // "Visible", written as a Logical literal.
            return new UserRoleTablePermissionModel
            {
                Database = table.ParentDatabase[DatabaseElement.Name].Value,
                Table = table[TableElement.Name].Value.ToDotNetLiteralValue("Text"),
                UserRole = modelPermission.RoleName.ToDotNetLiteralValue("Text"),
                HasAccess = (modelPermission.CurrentAccess == "Visible")
                                        .ToString()
                                        .ToDotNetLiteralValue("Logical")
            };
        }
    }
}
