/*
 * Emits a fixed MSBuild project file for a .NET Framework 4.8 class library named
 * DataDictionaryAssistant. The text takes no values from a model, so its content never varies.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant
{
    /// <summary>
    /// The data dictionary assistant's project file; the source code generator adds the generated
    /// files and reference files to its Compile and Reference item groups.
    /// </summary>
    internal class ProjectFileTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            // The single Compile item is Properties\AssemblyInfo.cs, the file AssemblyInfoTemplate
            // writes. The closing import of Microsoft.CSharp.targets supplies the C# build
            // targets, so without it the project would not compile. Every line ends in CRLF.
            this.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<Project ToolsVersion=\"15.0\" DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\r\n" +
                "  <PropertyGroup>\r\n" +
                "    <OutputType>Library</OutputType>\r\n" +
                "    <RootNamespace>Pegasus.Opera3SE.Data.DataDictionaryAssistant</RootNamespace>\r\n" +
                "    <AssemblyName>DataDictionaryAssistant</AssemblyName>\r\n" +
                "    <TargetFrameworkVersion>v4.8</TargetFrameworkVersion>\r\n" +
                "  </PropertyGroup>\r\n" +
                "  <ItemGroup>\r\n" +
                "    <Reference Include=\"System\" />\r\n" +
                "    <Reference Include=\"System.ComponentModel.Composition\" />\r\n" +
                "  </ItemGroup>\r\n" +
                "  <ItemGroup>\r\n" +
                "    <Compile Include=\"Properties\\AssemblyInfo.cs\" />\r\n" +
                "  </ItemGroup>\r\n" +
                "  <Import Project=\"$(MSBuildToolsPath)\\Microsoft.CSharp.targets\" />\r\n" +
                "</Project>\r\n");
            // Returns the generation buffer that Write filled.
            return this.GenerationEnvironment.ToString();
        }
    }
}
