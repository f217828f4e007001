/*
 * Produces the script that adds each column the existing table lacks and records the table's
 * version. A "(P)" marker is added to the version after a partial update. Columns that are already
 * present are left unchanged, and none are removed. The script returns the added columns followed
 * by the table's version.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Brings an existing table up to its version: the columns it lacks are added, and the version
    /// is recorded.
    /// </summary>
    internal class UpdateTableSchemaScriptTemplate : TemplateBase
    {
        public UpdateTableSchemaModel Table { get; set; }

        public UpdateTableSchemaScriptTemplate(UpdateTableSchemaModel table)
        {
            Table = table;
        }

        public virtual string TransformText()
        {
            this.Write(TableScriptText.Header("Update of table", Table, true));
            this.Write("DECLARE @messages varchar(max)\r\nSET @messages = ''\r\n");
            foreach (KeyValuePair<string, string> column in Table.ColumnDefinitions)
            {
                // COL_LENGTH gives NULL when the column is absent, so only missing columns are
                // added.
                this.Write("IF COL_LENGTH('[" + Table.TableName + "]', '" + column.Key + "') IS NULL\r\nBEGIN\r\n");
                // The value is the column definition that follows ADD, for example "[qty] int
                // NULL". Quotes are doubled for the EXEC literal.
                this.Write("    IF @previewChangesOnly = 0\r\n        EXEC('ALTER TABLE [" + Table.TableName + "] ADD " + column.Value.Replace("'", "''") + "')\r\n");
                this.Write("    SET @messages = @messages + 'Column " + column.Key + " added|'\r\nEND\r\n");
            }
            this.Write("IF @previewChangesOnly = 0\r\nBEGIN\r\n");
            this.Write(TableScriptText.RecordVersion(Table));
            // For example, "Column qty added|Table T is at version 5". This line is reached in
            // preview mode too.
            this.Write("END\r\nSELECT @messages + 'Table " + Table.TableName + " is at version ' + @version\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
