/*
 * Builds a generator user role model from a data-dictionary user role. Most values become Text
 * literals, while the flags and the empty SQL Server role name are stored as C# expression text.
 * Each module name listed on the role goes through UserRoleModuleModelMapper, giving one module
 * model per name in the same order.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    class DataDictionaryAssistantUserRoleModelMapper
    {
        public DataDictionaryAssistantUserRoleModel BuildModel(DDUserRoleModel userRole)
        {
            var newModel = new DataDictionaryAssistantUserRoleModel();

            newModel.Name = userRole[UserRoleElement.Name].Value.ToDotNetLiteralValue("Text");
            // The raw name is used here, not its literal form, so a role named Admin gives the
            // class name AdminUserRoleModel.
            newModel.ClassName = userRole[UserRoleElement.Name].Value + "UserRoleModel";
            newModel.DisplayName = userRole[UserRoleElement.DisplayName].Value.ToDotNetLiteralValue("Text");

            // Only the exact string "Yes" counts, and any other value, including empty, takes the
            // else branch. The same test decides CanAccessAllItems below.
            if (userRole[UserRoleElement.IsSqlServerRole].Value == "Yes")
            {
                newModel.IsSqlServerRole = "true";
                newModel.SqlServerRoleName = userRole.GetSqlServerRoleName()
                                                    .ToDotNetLiteralValue("Text");
            }
            else
            {
                newModel.IsSqlServerRole = "false";
                newModel.SqlServerRoleName = "string.Empty";
            }

            newModel.CanAccessAllItems = (userRole[UserRoleElement.CanAccessAllItems].Value == "Yes")
                                                    .ToString()
                                                    .ToDotNetLiteralValue("Logical");

            var moduleMapper = new UserRoleModuleModelMapper();
            newModel.Modules = userRole[UserRoleElement.Modules].MultiTextValue
                .Select(m => moduleMapper.BuildModel(m))
                .ToArray();

            return newModel;
        }
    }
}
