/*
 * Describes one user role: its names, whether and under which name it maps to a SQL Server role,
 * whether it can access all items, and its modules, with the flags held as text.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantUserRoleModel 
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string IsSqlServerRole { get; set; }
        public string SqlServerRoleName { get; set; }
        public string CanAccessAllItems { get; set; }
        public string ClassName { get; set; }
        public UserRoleModuleModel[] Modules { get; set; }
    }
}
