/*
 * Emits a minimal solution file that lists one project, DataDictionaryAssistant.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant
{
    /// <summary>
    /// The solution file of the data dictionary assistant's source project.
    /// </summary>
    internal class SolutionFileTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            // The relative path DataDictionaryAssistant\DataDictionaryAssistant.csproj points into
            // a folder of that name beside the solution, so the project file must sit there for
            // the solution to load it.
            this.Write("Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
                "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"DataDictionaryAssistant\", \"DataDictionaryAssistant\\DataDictionaryAssistant.csproj\", \"{8B0C6D0E-3A51-4F2C-9E77-1C2D4E5F6A02}\"\r\n" +
                "EndProject\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
