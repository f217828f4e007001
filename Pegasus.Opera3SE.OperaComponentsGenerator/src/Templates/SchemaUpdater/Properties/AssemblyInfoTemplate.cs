/*
 * Writes fixed C# assembly attributes for the schema updater: title and product are both
 * PegasusDatabaseSchemaUpdater, matching the AssemblyName in ProjectFileTemplate, and
 * ComVisible(false) hides its types from COM.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.Properties
{
    /// <summary>
    /// AssemblyInfo.cs of the schema updater's source project.
    /// </summary>
    internal class AssemblyInfoTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write("using System.Reflection;\r\nusing System.Runtime.InteropServices;\r\n\r\n" +
                "[assembly: AssemblyTitle(\"PegasusDatabaseSchemaUpdater\")]\r\n" +
                "[assembly: AssemblyProduct(\"PegasusDatabaseSchemaUpdater\")]\r\n" +
                "[assembly: ComVisible(false)]\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
