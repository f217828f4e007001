using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SqlScripts
{
    /// <summary>
    /// The dictionary's SQL object scripts (functions, procedures, views) one after the other, each
    /// in its own batch.
    /// </summary>
    internal class UpdateSqlScriptsTemplate : TemplateBase
    {
        public List<KeyValuePair<string, string>> SqlScripts { get; set; }

        public UpdateSqlScriptsTemplate(List<KeyValuePair<string, string>> sqlScripts)
        {
            SqlScripts = sqlScripts;
        }

        public virtual string TransformText()
        {
            foreach (KeyValuePair<string, string> script in SqlScripts)
            {
                this.Write("-- " + script.Key + "\r\n");
                this.Write(this.ToStringHelper.ToStringWithCulture(script.Value ?? string.Empty));
                this.Write("\r\nGO\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
