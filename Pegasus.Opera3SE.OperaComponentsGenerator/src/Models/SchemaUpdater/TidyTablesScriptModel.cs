using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater
{
    /// <summary>
    /// The tables the data dictionary holds; the tidy script removes the database's other tables.
    /// </summary>
    public class TidyTablesScriptModel
    {
        public List<string> TableNames { get; set; } = new List<string>();
    }
}
