using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater
{
    /// <summary>
    /// One table of the schema updater: its version (a hash of its definition), the four scripts
    /// written for it and the SQL they hold.
    /// </summary>
    public class UpdateTableSchemaModel
    {
        public string TableName { get; set; }
        public string TableVersion { get; set; }
        public string CreateSchemaFilename { get; set; }
        public string UpdateSchemaFilename { get; set; }
        public string UpdateIndexesFilename { get; set; }
        public string UpdateTablePermissionsFilename { get; set; }
        public string ScriptsNamespace { get; set; }
        public string CreateTableSql { get; set; }
        /// <summary>
        /// Each column and the definition it is added with when the table lacks it.
        /// </summary>
        public List<KeyValuePair<string, string>> ColumnDefinitions { get; set; } = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Each index name and the statement that creates it.
        /// </summary>
        public List<KeyValuePair<string, string>> IndexDefinitions { get; set; } = new List<KeyValuePair<string, string>>();
    }
}
