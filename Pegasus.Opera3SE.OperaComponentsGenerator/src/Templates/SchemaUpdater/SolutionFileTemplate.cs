/*
 * Writes a minimal Visual Studio solution file that lists one project,
 * DatabaseSchemaUpdater\DatabaseSchemaUpdater.csproj, named DatabaseSchemaUpdater. It has no
 * Global section, so it declares no build configurations.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater
{
    /// <summary>
    /// The solution file of the schema updater's source project.
    /// </summary>
    internal class SolutionFileTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write("Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
                "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"DatabaseSchemaUpdater\", \"DatabaseSchemaUpdater\\DatabaseSchemaUpdater.csproj\", \"{2E6F1A3B-7C4D-4E8F-A0B1-C2D3E4F5A603}\"\r\n" +
                "EndProject\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
