/*
 * Turns a data query and one role's permission on it into a permission model holding literal text
 * for the query, the role and the access flag.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using static Pegasus.Opera3SE.DataDictionaryHelper.Helpers.PermissionsHelper;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    class UserRoleDataQueryPermissionModelMapper
    {
        public UserRoleDataQueryPermissionModel BuildModel(DDDataQueryModel dataQuery, ModelPermission modelPermission)
        {
            // The database name stays raw, unlike the other values. HasAccess is true only for an
            // exact, case-sensitive "Visible", and the resulting "True" or "False" is converted as
            // a Logical literal.
            return new UserRoleDataQueryPermissionModel
            {
                Database = dataQuery.ParentDatabase[DatabaseElement.Name].Value,
                DataQuery = dataQuery[DataQueryElement.Name].Value.ToDotNetLiteralValue("Text"),
                UserRole = modelPermission.RoleName.ToDotNetLiteralValue("Text"),
                HasAccess = (modelPermission.CurrentAccess == "Visible")
                                        .ToString()
                                        .ToDotNetLiteralValue("Logical")
            };
        }
    }
}
