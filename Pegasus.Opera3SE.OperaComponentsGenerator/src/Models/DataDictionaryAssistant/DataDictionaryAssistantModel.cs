using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    /// <summary>
    /// Root model for the data dictionary assistant.
    /// </summary>
    class DataDictionaryAssistantModel 
    {
        public string ClassName { get; set; }
        /// <summary>
        /// Database name, database class name
        /// </summary>
        public Dictionary<string, string> DatabaseClasses { get; set; }
        /// <summary>
        /// User role name, user role class name
        /// </summary>
        public Dictionary<string, string> UserRoleClasses { get; set; }
        public List<UserRoleTablePermissionModel> UserRoleTablePermissions { get; set; }
        public List<UserRoleDataQueryPermissionModel> UserRoleDataQueryPermissions { get; set; }
    }
}
