// Written for this build: GetUserRoleTablePermissions, which UserRoleTablePermissions calls and no file of
// the first commit holds. It records one select rule per role and table, as the generated data query
// rules do, granting a role the tables of its modules (every table when it can access all items).
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant
{
    public partial class DataDictionaryAssistant
    {
        private System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleTablePermission> GetUserRoleTablePermissions()
        {
            var permissions = new System.Collections.Generic.List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRoleTablePermission>();
            var assistant = (CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryAssistant)this;

            foreach (var database in new[] { assistant.CompanyDatabase, assistant.SystemDatabase })
            {
                foreach (var userRole in this.UserRoles.Values)
                {
                    foreach (var table in database.Tables())
                    {
                        bool hasAccess = userRole.CanAccessAllItems || userRole.Modules.Any(m => m.ShortCode == table.ModuleShortCode);
                        AddUserRoleTablePermission(permissions, database, userRole.Name, table.TableName, hasAccess);
                    }
                }
            }

            return permissions;
        }
    }
}
