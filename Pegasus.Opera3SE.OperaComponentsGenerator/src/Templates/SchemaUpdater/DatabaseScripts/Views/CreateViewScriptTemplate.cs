using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Views
{
    /// <summary>
    /// Makes a data query's view and lets the SQL Server roles that may see the query (made by the user roles script) read it.
    /// </summary>
    internal class CreateViewScriptTemplate : TemplateBase
    {
        public SqlServerViewModel View { get; set; }

        public CreateViewScriptTemplate(SqlServerViewModel view)
        {
            View = view;
        }

        public virtual string TransformText()
        {
            this.Write("-- View [" + View.ViewName + "]\r\nIF OBJECT_ID('[" + View.ViewName + "]') IS NOT NULL\r\n    DROP VIEW [" + View.ViewName + "]\r\nGO\r\n");
            this.Write("CREATE VIEW [" + View.ViewName + "] AS\r\n");
            this.Write(this.ToStringHelper.ToStringWithCulture(View.ViewSelectCommand));
            this.Write("\r\nGO\r\n");
            foreach (string role in View.UserRoles)
            {
                this.Write("GRANT SELECT ON [" + View.ViewName + "] TO [" + role + "]\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
