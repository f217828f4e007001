/*
 * Produces the script that drops every user table whose name is not in the keep list, together
 * with its __DatabaseVersion row. The keep list holds the version table and each name the model
 * lists. The script returns one string of '|'-ended messages. With @previewChangesOnly set to 1,
 * nothing is dropped or deleted, but the messages still list what would be removed.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Removes the database's tables that the data dictionary no longer holds (the version table
    /// stays), and their version rows.
    /// </summary>
    internal class TidyTablesScriptTemplate : TemplateBase
    {
        public TidyTablesScriptModel Model { get; set; }

        public TidyTablesScriptTemplate(TidyTablesScriptModel model)
        {
            Model = model;
        }

        public virtual string TransformText()
        {
            this.Write("-- Tables not in the data dictionary\r\nDECLARE @previewChangesOnly bit\r\nSET @previewChangesOnly = 0\r\n" +
                "DECLARE @keep TABLE ([name] sysname)\r\nINSERT INTO @keep ([name]) VALUES ('__DatabaseVersion')\r\n");
            // If the list is empty, only __DatabaseVersion is kept, and every other user table is
            // removed.
            foreach (string tableName in Model.TableNames)
            {
                this.Write("INSERT INTO @keep ([name]) VALUES ('" + tableName + "')\r\n");
            }
            // Each pass takes one name, drops it, and deletes it from @remove. The loop ends when
            // @remove is empty, because SELECT TOP 1 from an empty set gives NULL. For user tables
            // A, B and Old with A and B kept, the result is "Table Old removed|".
            this.Write("DECLARE @messages varchar(max)\r\nSET @messages = ''\r\nDECLARE @remove TABLE ([name] sysname)\r\n" +
                "INSERT INTO @remove ([name]) SELECT [name] FROM sys.objects WHERE [type] = 'U' AND [name] NOT IN (SELECT [name] FROM @keep)\r\n" +
                "DECLARE @table sysname\r\nSET @table = (SELECT TOP 1 [name] FROM @remove)\r\nWHILE @table IS NOT NULL\r\nBEGIN\r\n" +
                "    IF @previewChangesOnly = 0\r\n    BEGIN\r\n        EXEC('DROP TABLE [' + @table + ']')\r\n" +
                "        DELETE FROM [__DatabaseVersion] WHERE [item] = @table\r\n    END\r\n" +
                "    SET @messages = @messages + 'Table ' + @table + ' removed|'\r\n    DELETE FROM @remove WHERE [name] = @table\r\n" +
                "    SET @table = (SELECT TOP 1 [name] FROM @remove)\r\nEND\r\nSELECT @messages\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
