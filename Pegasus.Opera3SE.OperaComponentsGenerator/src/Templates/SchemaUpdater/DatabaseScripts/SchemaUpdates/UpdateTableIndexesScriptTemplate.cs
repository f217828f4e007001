/*
 * Produces the script that adds each index the table lacks and then records the table's version.
 * Each index is checked against sys.indexes by name for this table. The script returns the list of
 * created indexes followed by a summary line. In preview mode the messages list the missing
 * indexes, but nothing is executed or recorded.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Creates the table's indexes and primary key that the table lacks, and records the table's
    /// full (not partial) version.
    /// </summary>
    internal class UpdateTableIndexesScriptTemplate : TemplateBase
    {
        public UpdateTableSchemaModel Table { get; set; }

        public UpdateTableIndexesScriptTemplate(UpdateTableSchemaModel table)
        {
            Table = table;
        }

        public virtual string TransformText()
        {
            // Passing false leaves out the "(P)" marker, so @version is the plain table version.
            this.Write(TableScriptText.Header("Indexes of table", Table, false));
            this.Write("DECLARE @messages varchar(max)\r\nSET @messages = ''\r\n");
            // The key is the index name to look up, and the value is the full statement that
            // creates it.
            foreach (KeyValuePair<string, string> index in Table.IndexDefinitions)
            {
                this.Write("IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE [name] = '" + index.Key + "' AND [object_id] = OBJECT_ID('[" + Table.TableName + "]'))\r\nBEGIN\r\n");
                // Quotes are doubled so the statement stays intact inside the EXEC literal.
                this.Write("    IF @previewChangesOnly = 0\r\n        EXEC('" + index.Value.Replace("'", "''") + "')\r\n");
                this.Write("    SET @messages = @messages + 'Index " + index.Key + " created|'\r\nEND\r\n");
            }
            this.Write("IF @previewChangesOnly = 0\r\nBEGIN\r\n");
            this.Write(TableScriptText.RecordVersion(Table));
            // For example, "Index IX_a created|Indexes of T are up to date". With nothing missing,
            // only the summary is returned.
            this.Write("END\r\nSELECT @messages + 'Indexes of " + Table.TableName + " are up to date'\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
