namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Views
{
    /// <summary>
    /// Drops the data query views (opera_se_view_*), which the update makes again from the data
    /// queries after the tables are updated.
    /// </summary>
    internal class RemoveAllViewsScriptTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write(@"-- Removal of the data query views
DECLARE @previewChangesOnly bit
SET @previewChangesOnly = 0
DECLARE @messages varchar(max)
SET @messages = ''
DECLARE @remove TABLE ([name] sysname)
INSERT INTO @remove ([name]) SELECT [name] FROM sys.objects WHERE [type] = 'V' AND [name] LIKE 'opera_se_view_%'
DECLARE @view sysname
SET @view = (SELECT TOP 1 [name] FROM @remove)
WHILE @view IS NOT NULL
BEGIN
    IF @previewChangesOnly = 0
        EXEC('DROP VIEW [' + @view + ']')
    SET @messages = @messages + 'View ' + @view + ' removed|'
    DELETE FROM @remove WHERE [name] = @view
    SET @view = (SELECT TOP 1 [name] FROM @remove)
END
SELECT @messages
".Replace("\r\n", "\n").Replace("\n", "\r\n"));
            return this.GenerationEnvironment.ToString();
        }
    }
}
