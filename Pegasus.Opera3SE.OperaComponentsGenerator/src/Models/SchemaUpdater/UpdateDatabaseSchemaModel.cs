using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater
{
    /// <summary>
    /// A database's schema manager: the scripts it runs (all as embedded resource names) in the
    /// order it runs them, and the roles its security scripts set up.
    /// </summary>
    public class UpdateDatabaseSchemaModel
    {
        public string DatabaseName { get; set; }
        public string ClassName { get; set; }
        public string InterfaceName { get; set; }
        public string Namespace { get; set; }
        public string DatabaseVersionId { get; set; }
        public string DatabaseVersionScriptFilenameWithNamespace { get; set; }
        public string TidyTablesScriptFilenameWithNamespace { get; set; }
        public string TidyViewsScriptFilenameWithNamespace { get; set; }
        public string SecurityUpdateUserRolesScriptName { get; set; }
        public string SecurityScriptsNamespace { get; set; }
        public List<UpdateTableSchemaModel> Tables { get; set; } = new List<UpdateTableSchemaModel>();
        /// <summary>
        /// Display name and resource name of each SQL object script.
        /// </summary>
        public List<KeyValuePair<string, string>> SqlScripts { get; set; } = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Table name and resource name of each seeding script.
        /// </summary>
        public List<KeyValuePair<string, string>> SeedingScripts { get; set; } = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, string>> DemodataScripts { get; set; } = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Data query name and resource name of each view script.
        /// </summary>
        public List<KeyValuePair<string, string>> Views { get; set; } = new List<KeyValuePair<string, string>>();
        public List<SqlUserRoleModel> UserRoles { get; set; } = new List<SqlUserRoleModel>();
    }
}
