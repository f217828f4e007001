/*
 * Produces the script that creates one missing table from the model's creation SQL, adds its
 * indexes and records the table's version. The header from TableScriptText declares
 * @previewChangesOnly, @partialUpdate and @version, and the later steps read them. Nothing is
 * created if the table already exists or only a preview is asked for.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Creates a table that the database lacks, with its indexes, and records its version.
    /// </summary>
    internal class CreateTableSchemaScriptTemplate : TemplateBase
    {
        public UpdateTableSchemaModel Table { get; set; }

        public CreateTableSchemaScriptTemplate(UpdateTableSchemaModel table)
        {
            Table = table;
        }

        public virtual string TransformText()
        {
            this.Write(TableScriptText.Header("Creation of table", Table, true));
            this.Write("IF @previewChangesOnly = 0 AND OBJECT_ID('[" + Table.TableName + "]') IS NULL\r\nBEGIN\r\n");
            // Statements are split where a semicolon meets a newline, and empty pieces are
            // dropped, so "CREATE TABLE a (x int);\nCREATE INDEX i ON a(x);\n" gives two EXEC
            // calls. Null SQL gives none.
            foreach (string statement in (Table.CreateTableSql ?? string.Empty).Split(new[] { ";\n" }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Doubling each quote keeps the statement whole inside the EXEC string literal.
                this.Write("    EXEC('" + statement.Replace("'", "''") + "')\r\n");
            }
            this.Write(TableScriptText.RecordVersion(Table));
            // This message is returned even when the block above was skipped.
            this.Write("END\r\nSELECT 'Table " + Table.TableName + " created at version ' + @version\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
