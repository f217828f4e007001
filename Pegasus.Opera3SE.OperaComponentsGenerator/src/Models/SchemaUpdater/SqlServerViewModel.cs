using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater
{
    /// <summary>
    /// The SQL Server view made from a data query and the roles that may read it.
    /// </summary>
    public class SqlServerViewModel
    {
        public string ViewName { get; set; }
        public string ScriptFilename { get; set; }
        public string ViewSelectCommand { get; set; }
        public List<string> UserRoles { get; set; } = new List<string>();
    }
}
