/*
 * Writes generated files into subfolders beside an existing project file, then edits the project
 * XML so it lists them and their DLL references. Every public call is filtered to the
 * GeneratedComponents value given to the constructor. PreProcessFolder records each subpath and
 * clears its files the first time it sees it. GenerateProjectFile and GenerateFile write straight
 * to disk, while AddReferenceFile only queues references. PostProcess loads the project, rebuilds
 * the item entries for every recorded subpath, copies queued reference files, adds Reference
 * entries, and saves. For SDK-style projects, existing Compile and EmbeddedResource entries are
 * still removed but nothing new is added.
 */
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
using System.Xml;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    internal class SourceCodeGenerator : CoreGenerator
    {
        #region Constants
        /// <summary>
        /// Folder under the project directory that receives copied reference files. It is also the
        /// prefix of their relative HintPath.
        /// </summary>
        private const string ReferenceFilesFolderName = "ReferenceFiles";
        #endregion

        #region Properties
        /// <summary>
        /// Path of the project file. Its directory is the root for all generated subfolders.
        /// </summary>
        private string DestinationCodeProject { get; set; }

        private GeneratedComponents TargetComponent { get; set; }

        /// <summary>
        /// Subpaths seen by PreProcessFolder, in order. A subpath is appended on every call, so it
        /// can appear more than once. Handling it again removes and re-adds the same entries, which
        /// leaves the same result.
        /// </summary>
        private List<string> AllSubPaths { get; set; } = new();
        /// <summary>
        /// The key is the reference path, either "ReferenceFiles\name" or a full path. The value is
        /// the overwriteExistingReference flag passed on to AddProjectDllReference.
        /// </summary>
        private List<KeyValuePair<string, bool>> AllReferenceFiles { get; set; } = new();
        private List<string> AllReferenceFilesToCopy { get; set; } = new();
        #endregion

        #region Constructor
        public SourceCodeGenerator(GeneratedComponents outputComponent, string destination) : base(destination)
        {
            DestinationCodeProject = destination;
            TargetComponent = outputComponent;
        }

        /// <summary>
        /// Clears only on the first call for a subpath: the folder is created if missing, or else
        /// its top-level files are deleted. Subfolders are not touched, nonProjectFolder is
        /// ignored, and a failed delete is reported while the others continue.
        /// </summary>
        public override void PreProcessFolder(GeneratedComponents destination, string subPath, bool nonProjectFolder = false)
        {
            if (destination != TargetComponent)
                return;

            if (!AllSubPaths.Contains(subPath))
            {
                var subPathProject = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subPath);
                if (!Directory.Exists(subPathProject))
                    Directory.CreateDirectory(subPathProject);
                else
                {
                    // Remove all files under this folder
                    foreach (var file in Directory.GetFiles(subPathProject))
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            ReportError($"Error whilst deleting file '{file}'. Reason: {ex.Message}");
                        }


                }
            }

            AllSubPaths.Add(subPath);
        }

        /// <summary>
        /// Writes the file at once with File.WriteAllText, replacing any existing file after a
        /// warning. A write failure is reported as an error.
        /// </summary>
        public override void GenerateProjectFile(GeneratedComponents destination, string subpath, string filename, string contents, string contentsKey = "", string templateKey = "")
        {
            if (TargetComponent != destination)
                return;

            base.GenerateProjectFile(destination, subpath, filename, contents);

            // Generate the file
            var fullPath = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subpath, filename);
            if (File.Exists(fullPath))
                ReportFeedback(GeneratorFeedbackType.Warning, $"Source file '{fullPath}' already exists. This will be overridden.");
            try
            {
                File.WriteAllText(fullPath, contents);
            }
            catch (Exception ex)
            {
                ReportError($"Cannot get access to overwrite file '{fullPath}'. Reason: {ex.Message}");
            }
        }

        /// <summary>
        /// errorsHaveOccurred goes only to the base class. The project file is still rewritten even
        /// when errors occurred.
        /// </summary>
        public override void PostProcess(bool errorsHaveOccurred)
        {

            base.PostProcess(errorsHaveOccurred);

            #region Output Start Message
            ReportFeedback(GeneratorFeedbackType.Information, "------------------------------------------------");
            ReportFeedback(GeneratorFeedbackType.Information, "-- Generating source code");
            ReportFeedback(GeneratorFeedbackType.Information, "------------------------------------------------");
            #endregion

            #region Process the Project file
            // Open the project file and find the compile section.  Need to remove any section marked with a matching subpath as appropriate since we don't want
            // to have the same files in multiple areas in the project or files left over from a previous build
            ReportFeedback(GeneratorFeedbackType.Information, $"Adding code references to project '{DestinationCodeProject}'");
            var projectDocument = new XmlDocument();
            // No exception handling surrounds the load, so a missing or malformed project file
            // ends PostProcess here.
            projectDocument.Load(DestinationCodeProject);
            // This runs before CopyReferenceFiles. The ReferenceFiles subpath that
            // CopyReferenceFiles appends is therefore never turned into Compile entries.
            AllSubPaths.ForEach(new Action<string>(s =>
            {
                AddProjectFiles(projectDocument, s);
                return;
            }));

            // Copy the reference files, and add them to the project
            CopyReferenceFiles();
            AllReferenceFiles.ForEach(new Action<KeyValuePair<string, bool>>(r =>
            {
                AddProjectDllReference(projectDocument, r.Key, r.Value);
                return;
            }));

            // Save the project
            projectDocument.Save(DestinationCodeProject);
            #endregion
        }

        /// <summary>
        /// Ignores appendToExistingFile and always replaces the file. The write is skipped if any
        /// error has been counted so far. Files are written with Encoding.Default, and a write
        /// failure counts only as a warning.
        /// </summary>
        public override void GenerateFile(GeneratedComponents destination, string subpath, string filename, string contents, bool appendToExistingFile = false)
        {
            if (TargetComponent != destination)
                return;

            base.GenerateFile(destination, subpath, filename, contents, false);

            // Generate the file only if there have been no errors for the source code version
            if (ErrorCount == 0)
            {
                var fullPath = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subpath, filename);
                try
                {
                    File.WriteAllText(fullPath, contents, Encoding.Default);
                }
                catch (Exception ex)
                {
                    ReportWarning(string.Format("Cannot get access to overwrite file '{0}'. Reason: {1}", fullPath, ex.Message));
                }
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Removes the project entries for one subpath and, for old-style projects, lists again
        /// every .cs and .sql file now in that folder.
        /// </summary>
        private void AddProjectFiles(XmlDocument projectDocument, string subPath)
        {
            var xmlNamespaceManager = new XmlNamespaceManager(projectDocument.NameTable);
            // The "doc" prefix is bound to whatever namespace the root element has. The XPath
            // queries therefore match with or without the MSBuild namespace.
            xmlNamespaceManager.AddNamespace("doc", projectDocument.DocumentElement.NamespaceURI);

            // Remove the existing section
            var elementSelection = $"//doc:Compile[starts-with(@Include, '{subPath}\\')]" +
                $"|//doc:EmbeddedResource[starts-with(@Include, '{subPath}\\')]";
            foreach (XmlNode existingItem in projectDocument.SelectNodes(elementSelection, xmlNamespaceManager))
            {
                existingItem.ParentNode.RemoveChild(existingItem);
            }

            // Only add files to a regular section of an old-style project file
            if (!projectDocument.InnerXml.StartsWith("<Project Sdk", StringComparison.InvariantCultureIgnoreCase))
            {
                // Get all source files underneath this subpath
                var includedFileTypes = new[] { ".cs", ".sql" };
                // Only top-level files are listed, and extensions are compared in lower case.
                var allFilesUnderSubPath = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subPath));

                // Add a new section to contain these files
                var itemGroup = projectDocument.SelectSingleNode("//doc:ItemGroup[doc:Compile]", xmlNamespaceManager);
                foreach (string generatedFile in allFilesUnderSubPath.Where(f => includedFileTypes.Contains(Path.GetExtension(f).ToLower())))
                {
                    var componentFilename = Path.Combine(subPath, Path.GetFileName(generatedFile));
                    itemGroup ??= projectDocument.DocumentElement.AppendChild(projectDocument.CreateElement("ItemGroup", projectDocument.DocumentElement.NamespaceURI));
                    // The element name comes from GetProjectFileType. Include is the path relative
                    // to the project, such as "Models\Order.cs".
                    itemGroup.AppendChild(projectDocument.CreateElement(GetProjectFileType(generatedFile), projectDocument.DocumentElement.NamespaceURI)).
                        AppendAttribute("Include", componentFilename);
                }
            }
        }

        /// <summary>
        /// References are matched on the file name without its extension.
        /// "ReferenceFiles\Foo.Helpers.dll" is matched as Include="Foo.Helpers". An existing entry
        /// is kept when overwriting is off. Otherwise it is replaced by a new Reference with a
        /// HintPath.
        /// </summary>
        private void AddProjectDllReference(XmlDocument projectDocument, string filename, bool overwriteExistingReference)
        {
            var filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);

            var xmlNamespaceManager = new XmlNamespaceManager(projectDocument.NameTable);
            xmlNamespaceManager.AddNamespace("doc", projectDocument.DocumentElement.NamespaceURI);

            var referenceSelection = $"//doc:ItemGroup/doc:Reference[@Include='{filenameWithoutExtension}']";
            var existingReference = projectDocument.SelectSingleNode(referenceSelection, xmlNamespaceManager);

            // Only attempt to add references to old-style project files
            if (!projectDocument.InnerXml.StartsWith("<Project Sdk", StringComparison.InvariantCultureIgnoreCase))
            {
                // If the file already exists and we are overwriting then first remove it
                if (overwriteExistingReference || existingReference == null)
                {
                    if (existingReference != null)
                    {
                        // Remove the existing entry
                        existingReference.ParentNode.RemoveChild(existingReference);
                    }

                    var referenceItemGroupSelection = $"//doc:ItemGroup[doc:Reference]";
                    // New references go into the first ItemGroup that already holds a Reference. A
                    // project with none is reported as an error instead.
                    var itemGroup = projectDocument.SelectSingleNode(referenceItemGroupSelection, xmlNamespaceManager);
                    if (itemGroup != null)
                    {
                        existingReference = itemGroup.AppendChild("Reference", true);
                        existingReference.AppendAttribute("Include", filenameWithoutExtension);
                        existingReference.AppendChild("HintPath", filename, true);
                    }
                    else
                        ReportFeedback(GeneratorFeedbackType.Error, $"Cannot add reference to '{filename}' since the parent reference node cannot be found");
                }
            }
        }

        /// <summary>
        /// Runs from PostProcess. PreProcessFolder first creates or clears the ReferenceFiles
        /// folder, but only the first time that subpath is recorded.
        /// </summary>
        private void CopyReferenceFiles()
        {
            // Copy the files, then add this to the project if successful
            if (AllReferenceFilesToCopy.Count > 0)
            {
                ReportFeedback(GeneratorFeedbackType.Information, "Copying reference files");
                PreProcessFolder(TargetComponent, ReferenceFilesFolderName, true);
                foreach (string fileToCopy in AllReferenceFilesToCopy)
                {
                    try
                    {
                        var destinationReference = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), ReferenceFilesFolderName, Path.GetFileName(fileToCopy));
                        // The copy is made without overwrite. If two queued files share a file
                        // name, the second copy throws and is reported, and the loop moves on to
                        // the next file.
                        File.Copy(fileToCopy, destinationReference);
                    }
                    catch (Exception ex)
                    {
                        ReportError($"Error whilst copying reference file '{fileToCopy}'.  Details: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// A file copied locally is referenced as "ReferenceFiles\name.dll", relative to the
        /// project. Any other file is referenced by Path.GetFullPath, which resolves a relative
        /// name against the current directory.
        /// </summary>
        public override void AddReferenceFile(GeneratedComponents destination, string filename, bool overwriteExistingReference, bool addReferenceToProject = true,
            bool createLocalReferenceFile = false)
        {
            // Reference files should get added to intermediate components only
            if (TargetComponent != destination)
                return;

            if (createLocalReferenceFile)
            {
                AllReferenceFilesToCopy.Add(filename);
                var relativeDestinationRefenceFile = Path.Combine(ReferenceFilesFolderName, Path.GetFileName(filename));
                if (addReferenceToProject)
                {
                    AllReferenceFiles.Add(new KeyValuePair<string, bool>(relativeDestinationRefenceFile, overwriteExistingReference));
                }
            }
            else
            {
                if (addReferenceToProject)
                {
                    AllReferenceFiles.Add(new KeyValuePair<string, bool>(Path.GetFullPath(filename), overwriteExistingReference));
                }
            }
        }

        /// <summary>
        /// Copies a folder's contents into a subfolder of the project directory, reporting failure
        /// through FileHelper's message. It returns silently when the source folder does not exist.
        /// </summary>
        public override void CopyFilesToComponent(GeneratedComponents destination, string sourceFolder, string destinationSubFolder)
        {
            if (TargetComponent != destination || !Directory.Exists(sourceFolder))
                return;

            var errorMessage = string.Empty;
            var destinationPath = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), destinationSubFolder);

            // Files placed within the OperaComponents SharedResources folders should never be read-only, so always change this to be writable when copying
            if (!FileHelper.CopyFolderContents(sourceFolder, destinationPath, true, ref errorMessage, "*.*", true))
                ReportError($"Could not copy files '{sourceFolder}' to '{destinationPath}'. Reason: {errorMessage}");
        }

        public override void CopyFilesToZipFile(GeneratedComponents destination, string sourceFolder, string destinationZipFile)
        {
            if (TargetComponent != destination || !Directory.Exists(sourceFolder))
                return;

            var errorMessage = string.Empty;
            var destinationFile = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), destinationZipFile);
            var mode = ZipArchiveMode.Create;
            // An existing zip beside the project is updated in place. Otherwise a new archive is
            // created.
            if (File.Exists(destinationFile))
                mode = ZipArchiveMode.Update;
            using ZipArchive archive = ZipFile.Open(destinationFile, mode);
            if (!archive.CreateEntriesForFolder(sourceFolder, string.Empty, true, ref errorMessage))
                ReportError(errorMessage);
        }
        #endregion
    }
}
