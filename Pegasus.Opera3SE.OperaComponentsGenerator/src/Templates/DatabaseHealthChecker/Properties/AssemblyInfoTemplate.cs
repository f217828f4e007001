/*
 * Writes fixed assembly attributes. Title and product both match the project file's AssemblyName,
 * and COM visibility is turned off.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.Properties
{
    /// <summary>
    /// AssemblyInfo.cs of the health checker's source project.
    /// </summary>
    internal class AssemblyInfoTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write("using System.Reflection;\r\nusing System.Runtime.InteropServices;\r\n\r\n" +
                "[assembly: AssemblyTitle(\"PegasusDatabaseHealthChecker\")]\r\n" +
                "[assembly: AssemblyProduct(\"PegasusDatabaseHealthChecker\")]\r\n" +
                "[assembly: ComVisible(false)]\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
