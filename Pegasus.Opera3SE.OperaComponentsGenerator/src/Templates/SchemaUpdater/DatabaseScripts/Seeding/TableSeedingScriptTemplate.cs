using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Seeding
{
    /// <summary>
    /// Seeds a table's standard data: the rows kept up to date on every upgrade replace the table's
    /// rows; the rows of a clean install go only into a table that is still empty.
    /// </summary>
    internal class TableSeedingScriptTemplate : TemplateBase
    {
        public SeedTableModel SeedTable { get; set; }

        public TableSeedingScriptTemplate(SeedTableModel seedTable)
        {
            SeedTable = seedTable;
        }

        public virtual string TransformText()
        {
            this.Write("-- Seeding of table [" + SeedTable.TableName + "]\r\nSET NOCOUNT ON\r\n");
            if (!string.IsNullOrEmpty(SeedTable.SeedStatementsOnUpgrade))
            {
                this.Write("DELETE FROM [" + SeedTable.TableName + "]\r\n");
                this.Write(this.ToStringHelper.ToStringWithCulture(SeedTable.SeedStatementsOnUpgrade.Replace("\r\n", "\n").Replace("\n", "\r\n")));
                this.Write("\r\n");
            }
            if (!string.IsNullOrEmpty(SeedTable.SeedStatementsOnCreation))
            {
                this.Write("IF NOT EXISTS (SELECT 1 FROM [" + SeedTable.TableName + "])\r\nBEGIN\r\n");
                this.Write(this.ToStringHelper.ToStringWithCulture(SeedTable.SeedStatementsOnCreation.Replace("\r\n", "\n").Replace("\n", "\r\n")));
                this.Write("\r\nEND\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
