/*
 * Holds the switches and target folders for generating code components, where DoGenerate is true
 * if either compiled files or source code are requested.
 */
using System.IO;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings
{
    internal class CodeComponentGenerateOptions
    {
        public bool DoGenerateCompiledFiles { get; set; }
        public bool DoGenerateSourceCode { get; set; }
        public bool DoGenerate => DoGenerateCompiledFiles || DoGenerateSourceCode;
        public string SourceCodePath { get; set; }
        public string CompiledFilePath { get; set; }
        public string MiscReferenceFilesFolder { get; set; }

        public string GetProjectNameFromSolution(string solutionPath)
        {
            string name = Path.GetFileNameWithoutExtension(solutionPath);

            // Despite the method name, this returns a project file path: C:\src\App.sln gives
            // C:\src\App\App.csproj.
            return Path.Combine(Path.GetDirectoryName(solutionPath), name, $"{name}.csproj");
        }
    }
}
