using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// The parts the table scripts share: the settings the schema manager replaces before running a
    /// script ("SET @previewChangesOnly = 0", "SET @partialUpdate = 0") and the recording of the
    /// table's version in __DatabaseVersion, marked "(P)" after a partial update.
    /// </summary>
    internal static class TableScriptText
    {
        public static string Header(string description, UpdateTableSchemaModel table, bool markPartialUpdate)
        {
            return $"-- {description} [{table.TableName}]\r\n" +
                "DECLARE @previewChangesOnly bit\r\nDECLARE @partialUpdate bit\r\nDECLARE @version varchar(40)\r\n" +
                "SET @previewChangesOnly = 0\r\nSET @partialUpdate = 0\r\n" +
                $"SET @version = '{table.TableVersion}'" + (markPartialUpdate ? " + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END" : string.Empty) + "\r\n";
        }

        public static string RecordVersion(UpdateTableSchemaModel table)
        {
            return "    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = '" + table.TableName + "'\r\n" +
                "    IF @@ROWCOUNT = 0\r\n" +
                "        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('" + table.TableName + "', @version, GETDATE())\r\n";
        }
    }
}
