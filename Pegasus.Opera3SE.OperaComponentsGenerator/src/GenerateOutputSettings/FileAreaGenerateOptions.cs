/*
 * Holds whether a file area is generated and its output folder.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings
{
    internal class FileAreaGenerateOptions
    {
        public bool DoGenerate { get; set; }
        public string OutputPath { get; set; }
    }
}
