/*
 * Emits fixed AssemblyInfo source that sets the assembly title and product to
 * DataDictionaryAssistant.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant.Properties
{
    /// <summary>
    /// AssemblyInfo.cs of the data dictionary assistant's source project.
    /// </summary>
    internal class AssemblyInfoTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            // ComVisible(false) keeps the assembly's public types out of COM unless a type opts
            // back in.
            this.Write("using System.Reflection;\r\nusing System.Runtime.InteropServices;\r\n\r\n" +
                "[assembly: AssemblyTitle(\"DataDictionaryAssistant\")]\r\n" +
                "[assembly: AssemblyProduct(\"DataDictionaryAssistant\")]\r\n" +
                "[assembly: ComVisible(false)]\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
