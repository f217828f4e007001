/*
 * Compiles generated C# source and resource text in memory with Roslyn into one DLL, rather than
 * writing a project to disk. Calls from the generator pipeline are filtered to the single
 * GeneratedComponents value given to the constructor. GenerateProjectFile and AddReferenceFile
 * only fill the in-memory lists. PostProcess then parses those files, adds references, compiles,
 * and writes the DLL and its XML documentation file, then copies any requested reference files
 * beside it. PostProcess must therefore run after every file and reference for this component has
 * been added. The folder, copy and zip helpers all work relative to the directory of
 * DestinationDll.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    internal class DllGenerator : CoreGenerator
    {
        #region Properties
        /// <summary>
        /// Full path of the DLL to emit. Its name without extension becomes the assembly name, and
        /// its directory is the base for copied reference files, folders and zip files.
        /// </summary>
        public string DestinationDll { get; set; }

        private GeneratedComponents TargetComponent { get; set; }

        private string RootNamespace { get; set; }

        /// <summary>
        /// Pairs of file name and full text. The key decides the file type through
        /// GetProjectFileType and becomes the syntax tree path or the manifest resource name.
        /// Nothing stops two entries from sharing a key.
        /// </summary>
        private List<KeyValuePair<string, string>> AllClassFiles { get; set; } = new();

        /// <summary>
        /// Paths handed to the compiler as metadata references. Paths that do not exist are
        /// reported as errors in PostProcess and are skipped.
        /// </summary>
        private List<string> AllReferenceFiles { get; set; } = new();
        /// <summary>
        /// Paths copied beside the DLL after a compile with no error diagnostics.
        /// </summary>
        private List<string> AllReferenceFilesToCopy { get; set; } = new();

        #endregion

        #region Constructor

        public DllGenerator(GeneratedComponents targetComponent, string destination, string rootNamespace) : base(destination)
        {
            DestinationDll = destination;
            AllClassFiles.Clear();
            TargetComponent = targetComponent;
            RootNamespace = rootNamespace;
        }

        /// <summary>
        /// Records the file only for the target component. The base call still receives the
        /// original filename, before any renaming for .sql files.
        /// </summary>
        public override void GenerateProjectFile(GeneratedComponents destination, string subpath, string filename, string contents, string contentsKey = "", string templateKey = "")
        {
            if (TargetComponent != destination)
                return;

            base.GenerateProjectFile(destination, subpath, filename, contents);

            // Append namespace to make this unique
            if (Path.GetExtension(filename).ToLower() == ".sql")
                filename = $"{RootNamespace}.{subpath.Replace(@"\", ".")}.{filename}";
            // For .sql files the key carries the namespace and the dotted subpath. With
            // RootNamespace "Root", subpath "Scripts\Setup" and filename "a.sql", the key becomes
            // "Root.Scripts.Setup.a.sql". Other files keep their bare filename.
            AllClassFiles.Add(new KeyValuePair<string, string>(filename, contents));
        }

        public override void PostProcess(bool errorsHaveOccurred)
        {
            // Only error-severity diagnostics clear this flag. Both the DLL write and the copying
            // of reference files depend on it.
            var successFullyCompiled = true;

            base.PostProcess(errorsHaveOccurred);

            #region Output Start Message
            // Report about the compilation
            ReportFeedback(GeneratorFeedbackType.Information, "------------------------------------------------");
            ReportFeedback(GeneratorFeedbackType.Information, $"-- Building {this.DestinationDll}");
            ReportFeedback(GeneratorFeedbackType.Information, "------------------------------------------------");
            #endregion

            // This check comes after base.PostProcess and the banner, so the banner is still
            // reported when the build is aborted.
            if (errorsHaveOccurred)
            {
                ReportFeedback(GeneratorFeedbackType.Information, "Building of the dll has been aborted due to the presence of other errors.  Please fix these before continuing.");
                return;
            }

            // For the interim build get the SE context file since it gets generated in the zalreza as well
            // 2 copies of this file get generated when this pploject is built, so just remove the shortest one
            ReportFeedback(GeneratorFeedbackType.Information, "Consolidating source files");
            // C# 12 parsing applies to every syntax tree in the compilation.
            var parseOptions = CSharpParseOptions.Default.WithLanguageVersion(LanguageVersion.CSharp12);
            // When exactly two ZenraLin.cs entries exist, the shorter one is dropped so the
            // type is not defined twice. Any other count leaves the list untouched.
            if (TargetComponent == GeneratedComponents.ZalreZa)
            {
                // Lengths of the ZenraLin.cs entries. If the lengths are 900 and 1200, the
                // 900-character entry is removed. If the two are equal, First removes whichever
                // appears earlier in the list.
                var duplicateBSECs = AllClassFiles.Where(c => c.Key == "ZenraLin.cs").Select(c => c.Value.Length).ToArray();
                if (duplicateBSECs.Length == 2)
                    AllClassFiles.Remove(AllClassFiles.First(c => c.Key == "ZenraLin.cs" && c.Value.Length == duplicateBSECs.Min()));
            }

            // Files typed "Compile" are parsed with their key as the path, so diagnostics can name
            // the file. Files typed "EmbeddedResource" become manifest resources. Files of any
            // other type are left out of the build.
            var cs = AllClassFiles.Where(c => GetProjectFileType(c.Key) == "Compile")
                .Select(c => CSharpSyntaxTree.ParseText(c.Value, parseOptions, path: c.Key)).ToArray();
            // The stream factory encodes the text as UTF-8 each time the resource is opened. The
            // true argument marks the resource as public.
            var resources = AllClassFiles.Where(c => GetProjectFileType(c.Key) == "EmbeddedResource")
                .Select(c => new ResourceDescription(c.Key, () => new MemoryStream(Encoding.UTF8.GetBytes(c.Value)), true)).ToArray();

            #region Add references
            ReportFeedback(GeneratorFeedbackType.Information, "Adding references");
            // Construct filenames
            var outputFilename = Path.GetFileNameWithoutExtension(DestinationDll);

            // Add the core references for the dlls
            var components = new List<MetadataReference>();
            // Zalreza get no framework references here. Everything they need must come
            // through AddReferenceFile.
            if (TargetComponent != GeneratedComponents.ZalreZa)
            {
                // These references come from the assemblies loaded by the running generator
                // itself: the assemblies holding object, this generator, Enumerable and
                // IListSource.
                components.Add(MetadataReference.CreateFromFile(typeof(object).Assembly.Location));
                components.Add(MetadataReference.CreateFromFile(typeof(DllGenerator).Assembly.Location));
                components.Add(MetadataReference.CreateFromFile(typeof(Enumerable).Assembly.Location));
                
                // For the imports library we need to add an extra reference
                components.Add(MetadataReference.CreateFromFile(typeof(System.ComponentModel.IListSource).Assembly.Location));
            }

            // Add in the files to reference
            foreach (string f in AllReferenceFiles)
            {
                // A missing reference is reported but does not stop compilation. Any code that
                // needs its types then fails with compile diagnostics of its own.
                if (File.Exists(f))
                    components.Add(MetadataReference.CreateFromFile(f));
                else
                    ReportFeedback(GeneratorFeedbackType.Error, $"Cannot find helper file '{f}'");
            }
            #endregion

            #region Build code
            ReportFeedback(GeneratorFeedbackType.Information, "Compiling");
            // The compilation is a DLL built with default options from the parsed trees and the
            // collected references.
            var compiledCode = CSharpCompilation.Create(outputFilename, cs, components,
               new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            // Force a garbage collection to free resources
            GC.Collect();

            // The projection source generator adds its generated syntax trees to the compilation
            // before emit, so code that relies on them compiles only for zalreza.
            if (TargetComponent == GeneratedComponents.ZalreZa)
            {
                // Using an external package to handle Projections
                var generator = new EntityFrameworkCore.Projectables.Generator.ProjectionExpressionGenerator();
                // The updated compilation that comes back replaces compiledCode, so both later
                // Emit calls include the generated trees.
                CSharpGeneratorDriver.Create(generator)
                    .RunGeneratorsAndUpdateCompilation(compiledCode, out var outputCompilation, out var generatorDiagnostics);
                compiledCode = outputCompilation as CSharpCompilation;
            }

            // This first emit writes only to memory and serves to collect diagnostics. The stream
            // starts with a capacity of 100,000,000 bytes and is thrown away afterwards.
            using (var assembly = new MemoryStream(100000000))
            {
                var result = compiledCode.Emit(assembly, manifestResources: resources);
                // Diagnostics are reported only when the emit fails, so warnings from a successful
                // build are not shown.
                if (!result.Success)
                {
                    foreach (var item in result.Diagnostics)
                    {
                        // The message has the form "CS0246 (Models\Order.cs) - text". The file
                        // part is empty when the diagnostic has no source tree.
                        var message = $"{item.Id} ({item.Location?.SourceTree?.FilePath?.EmptyIfNull()}) - {item.GetMessage()}";
                        // Diagnostics of Hidden severity match no case and are not reported.
                        switch (item.Severity)
                        {
                            case DiagnosticSeverity.Error:
                                ReportFeedback(GeneratorFeedbackType.Error, message);
                                successFullyCompiled = false;
                                break;
                            case DiagnosticSeverity.Warning:
                                ReportFeedback(GeneratorFeedbackType.Warning, message);
                                break;
                            case DiagnosticSeverity.Info:
                                ReportFeedback(GeneratorFeedbackType.Information, message);
                                break;
                        }
                    }
                }
            }
            #endregion

            #region Write output
            // This second emit writes the DLL, plus a documentation file with the same name and an
            // .xml extension, with no PDB. An exception here is reported through ReportError, and
            // the return value of Emit is discarded.
            if (successFullyCompiled)
            {
                ReportFeedback(GeneratorFeedbackType.Information, $"Creating the file '{DestinationDll}'");
                try
                {
                    // For the .net 8.0 components we need to include an xml comments file
                    _ = compiledCode.Emit(DestinationDll, pdbPath: null,
                        Path.ChangeExtension(DestinationDll, "xml"), win32ResourcesPath: null, manifestResources: resources);
                }
                catch (Exception ex)
                {
                    ReportError($"Error whilst creating the dll.  Details: {ex.Message}");
                }
            }
            #endregion

            #region Copy reference files to destination
            // Copying goes ahead only when the compile produced no error diagnostics. A failure on
            // one file is reported and the loop moves on to the next file.
            if (successFullyCompiled && AllReferenceFilesToCopy.Count > 0)
            {
                ReportFeedback(GeneratorFeedbackType.Information, "Copying reference files");
                foreach (string fileToCopy in AllReferenceFilesToCopy)
                {
                    try
                    {
                        var destinationRefenceFile = Path.Combine(Path.GetDirectoryName(DestinationDll), Path.GetFileName(fileToCopy));
                        if (File.Exists(destinationRefenceFile))
                        {
                            // File.Copy is called without overwrite, so an existing file at the
                            // target is deleted first. Otherwise the copy would throw.
                            File.Delete(destinationRefenceFile);
                        }
                        File.Copy(fileToCopy, destinationRefenceFile);
                    }
                    catch (Exception ex)
                    {
                        ReportError($"Error whilst copying reference file '{fileToCopy}'.  Details: {ex.Message}");
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Ignores overwriteExistingReference. The two flags are independent, so one file can be
        /// both referenced and copied.
        /// </summary>
        public override void AddReferenceFile(GeneratedComponents destination, string filename, bool overwriteExistingReference = true, bool addReferenceToProject = true,
            bool createLocalReferenceFile = false)
        {
            // Reference files should get added to either the target or intermediate components only
            if (TargetComponent != destination)
                return;

            if (addReferenceToProject)
                AllReferenceFiles.Add(filename);
            if (createLocalReferenceFile)
                AllReferenceFilesToCopy.Add(filename);
        }

        /// <summary>
        /// Acts only for non-project folders of the target component. It creates the folder under
        /// the DLL's directory, or empties it through FileHelper if it already exists.
        /// </summary>
        public override void PreProcessFolder(GeneratedComponents destination, string subPath, bool nonProjectFolder = false)
        {
            // If the subpath folder exists in the bin area then either delete it or create a new folder if it does not exist
            if (destination == TargetComponent && nonProjectFolder)
            {
                var destinationPath = Path.Combine(Path.GetDirectoryName(DestinationDll), subPath);
                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }
                else
                {
                    var errorMessage = string.Empty;
                    if (!FileHelper.DeleteFolderContents(destinationPath, ref errorMessage))
                        ReportError($"Error in pre process of folder '{destinationPath}'. Reason: {errorMessage}");

                }
            }
        }

        /// <summary>
        /// Returns silently when the source folder does not exist. Otherwise it copies the folder
        /// contents into a subfolder beside the DLL.
        /// </summary>
        public override void CopyFilesToComponent(GeneratedComponents destination, string sourceFolder, string destinationSubFolder)
        {
            if (TargetComponent != destination || !Directory.Exists(sourceFolder))
                return;

            var errorMessage = string.Empty;
            var destinationPath = Path.Combine(Path.GetDirectoryName(DestinationDll), destinationSubFolder);

            // Files placed within the OperaComponents SharedResources folders should never be read-only, so always change this to be writable when copying
            if (!FileHelper.CopyFolderContents(sourceFolder, destinationPath, true, ref errorMessage, "*.*", true))
                ReportError($"Could not copy files '{sourceFolder}' to '{destinationPath}'. Reason: {errorMessage}");
        }

        public override void CopyFilesToZipFile(GeneratedComponents destination, string sourceFolder, string destinationZipFile)
        {
            if (TargetComponent != destination || !Directory.Exists(sourceFolder))
                return;

            var errorMessage = string.Empty;
            var destinationFile = Path.Combine(Path.GetDirectoryName(DestinationDll), destinationZipFile);
            var mode = ZipArchiveMode.Create;
            // An existing archive is opened in Update mode, so entries are added to what it
            // already holds. Otherwise a new archive is created.
            if (File.Exists(destinationFile))
                mode = ZipArchiveMode.Update;
            using ZipArchive archive = ZipFile.Open(destinationFile, mode);
            // CreateEntriesForFolder returns false and fills errorMessage when it fails. That
            // message is reported as it stands.
            if (!archive.CreateEntriesForFolder(sourceFolder, string.Empty, true, ref errorMessage))
                ReportError(errorMessage);
        }
        #endregion
    }
}
