/*
 * Abstract base for the generators. It declares every generation step as a virtual method with an
 * empty body, so each subclass overrides only the steps it handles and inherits a do-nothing
 * version of the rest. A driver can therefore call the same sequence of steps on any generator. It
 * also provides a helper that maps a file's extension to the project item type used to include
 * that file.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using System;
using System.IO;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    internal abstract class CoreGenerator : CoreFeedbackProcess
    {

        protected static class FileExtensions
        {
            public const string CSharpCode = "cs";
            public const string SqlScript = "sql";
        }

        protected static class ProjectFileType
        {
            public const string Compile = "Compile";
            public const string EmbeddedResource = "EmbeddedResource";
        }

        /// <summary>
        /// The dot is stripped and the extension is lower-cased before matching. "Script.SQL" gives
        /// EmbeddedResource, while "a.cs", an unknown extension, or no extension at all gives
        /// Compile.
        /// </summary>
        protected string GetProjectFileType(string fileName)
        {
            switch (Path.GetExtension(fileName).Replace(".", string.Empty).ToLower())
            {
                case FileExtensions.CSharpCode:
                    return ProjectFileType.Compile;
                case FileExtensions.SqlScript:
                    return ProjectFileType.EmbeddedResource;
                default:
                    return ProjectFileType.Compile;
            }
        }
        /// <summary>
        /// The destination is ignored here; each subclass stores its own copy.
        /// </summary>
        public CoreGenerator(string destination)
        {
            
        }

        /// <summary>
        /// Subclasses call this base method before doing their own work; it has no effect.
        /// </summary>
        public virtual void GenerateProjectFile(GeneratedComponents targetComponent, string subpath, string filename, string contents, string contentsKey = "", string templateKey = "")
        {

        }

        public virtual void GenerateFile(GeneratedComponents destination, string subpath, string filename, string contents, bool appendToExistingFile = false)
        {
            
        }

        public virtual void PreProcessFolder(GeneratedComponents destination, string subPath, bool nonProjectFolder = false)
        {
        }

        public virtual void PostProcess(bool errorsHaveOccurred)
        {
        }

        public virtual void AddReferenceFile(GeneratedComponents destination, string filename, bool overwriteExistingReference = true, bool addReferenceToProject = true, bool createLocalReferenceFile = false)
        {
        }

        public virtual void CopyFilesToComponent(GeneratedComponents destination, string sourceFolder, string destinationSubFolder)
        {
        }

        public virtual void CopyFilesToZipFile(GeneratedComponents destination, string sourceFolder, string destinationZipFile)
        {

        }
    }
}
