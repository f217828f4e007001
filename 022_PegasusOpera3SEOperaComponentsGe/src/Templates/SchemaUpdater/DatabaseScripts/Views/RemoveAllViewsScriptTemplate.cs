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
DECLARE @view sysname
DECLARE removeViews CURSOR LOCAL FOR SELECT [name] FROM sys.objects WHERE [type] = 'V' AND [name] LIKE 'opera[_]se[_]view[_]%'
OPEN removeViews
FETCH NEXT FROM removeViews INTO @view
WHILE @@FETCH_STATUS = 0
BEGIN
    IF @previewChangesOnly = 0
        EXEC('DROP VIEW [' + @view + ']')
    SET @messages = @messages + 'View ' + @view + ' removed|'
    FETCH NEXT FROM removeViews INTO @view
END
CLOSE removeViews
DEALLOCATE removeViews
SELECT @messages
".Replace("\r\n", "\n").Replace("\n", "\r\n"));
            return this.GenerationEnvironment.ToString();
        }
    }
}
