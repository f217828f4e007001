/*
 * Builds a T-SQL script that runs a table's demonstration statements only while the table holds no
 * rows, so a filled table keeps its data. With no demonstration statements, only the header
 * comment and SET NOCOUNT ON are written.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Seeding
{
    /// <summary>
    /// Seeds a table's demonstration data into a table that is still empty.
    /// </summary>
    internal class TableDemodataScriptTemplate : TemplateBase
    {
        public SeedTableModel SeedTable { get; set; }

        public TableDemodataScriptTemplate(SeedTableModel seedTable)
        {
            SeedTable = seedTable;
        }

        public virtual string TransformText()
        {
            this.Write("-- Demonstration data of table [" + SeedTable.TableName + "]\r\nSET NOCOUNT ON\r\n");
            if (!string.IsNullOrEmpty(SeedTable.SeedStatementsForDemodata))
            {
                this.Write("IF NOT EXISTS (SELECT 1 FROM [" + SeedTable.TableName + "])\r\nBEGIN\r\n");
                // Line endings are normalised to CRLF, and replacing CRLF with LF first stops
                // existing pairs becoming CR CR LF; for example "a\r\nb\nc" becomes "a\r\nb\r\nc".
                this.Write(this.ToStringHelper.ToStringWithCulture(SeedTable.SeedStatementsForDemodata.Replace("\r\n", "\n").Replace("\n", "\r\n")));
                this.Write("\r\nEND\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
