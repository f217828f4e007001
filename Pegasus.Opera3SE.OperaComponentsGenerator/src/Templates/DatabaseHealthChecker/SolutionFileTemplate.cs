namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker
{
    /// <summary>
    /// The solution file of the health checker's source project (DatabaseHealthChecker.sln beside the
    /// DatabaseHealthChecker folder).
    /// </summary>
    internal class SolutionFileTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write("Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
                "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"DatabaseHealthChecker\", \"DatabaseHealthChecker\\DatabaseHealthChecker.csproj\", \"{5D3E1C52-6B5E-4B7A-9C1E-3F0E4A1D2B01}\"\r\n" +
                "EndProject\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
