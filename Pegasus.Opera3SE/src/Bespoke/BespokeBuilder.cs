/*
 * Assembles a model folder from the enabled bespoke projects read through the service core
 * database context. MakeModelFolder empties the target and processes the projects in the order
 * returned. For each project it copies class, other, report, project-definition and server-command
 * files directly, and loads the project's Data XML files into three dictionaries keyed by
 * lower-case file name. After every project has been processed, it writes the merged XML files, a
 * serialised project list and a comma-separated list of project names. Copies skip existing names
 * and merges keep the first header and footer, so project order decides which project wins a
 * clash. AttemptModelAutoFix separately replaces fixed subfolders of the live model with those of
 * the next model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;

namespace Pegasus.Opera3SE.Bespoke
{
    internal class BespokeBuilder
    {
        private const string ClientBespokeFilesSubfolder = "ClientBespokeFiles";
        /// <summary>
        /// The three dictionaries share keys and are filled together by LoadDataFile. Headers and
        /// footers come from the first project that has the file, while contents are appended in
        /// project order. They are recreated on each MakeModelFolder call.
        /// </summary>
        private Dictionary<string, string> _dataHeaders;
        private Dictionary<string, string> _dataContents;
        private Dictionary<string, string> _dataFooters;

        private StringBuilder _buildLog;

        public string TargetPath { get; internal set; }
        public List<string> SourcePaths { get; internal set; }

        public BespokeBuilder(StringBuilder buildLog)
        {
            SourcePaths = new List<string>();
            _buildLog = buildLog;
        }

        /// <summary>
        /// Always returns true. IO and database failures surface only as exceptions, because
        /// nothing here catches them.
        /// </summary>
        public bool MakeModelFolder()
        {
            string modelPath = this.TargetPath;
            string srcBase = BespokeUtils.GetBespokeSourceBase();

            BuildLog("Building to: " + modelPath);
            BuildLog("Bespoke base: " + srcBase);
            BuildLog("----");

            _dataHeaders = new Dictionary<string, string>();
            _dataContents = new Dictionary<string, string>();
            _dataFooters = new Dictionary<string, string>();

            // The model folder is rebuilt from empty each time; the later File.Copy calls do not
            // overwrite, so a file name repeated in a shared folder keeps its first copy.
            if (Directory.Exists(modelPath)) Directory.Delete(modelPath, true);
            Utils.SafeCreateDirectory(modelPath, false);
            using(var serviceCore = EFManager.GetServiceCoreContext())
            {
                var projects = BespokeUtils.GetEnabledSourceProjects(serviceCore).ToList();
                foreach (var proj in projects)
                {
                    BuildLog("Including bespoke: " + proj.ProjectName + " from " + proj.AuthorName + " (" + proj.ProjectCode + ")");
                    // This only loads the merge data. The merged files are written once, after the
                    // loop, by SaveMergedBespoke, so every project's rows are included.
                    LoadMergableBespoke(srcBase, proj);
                    DirectCopyBespoke(srcBase, proj, modelPath);
                }
                // BespokeProjects.xml is written even when no project is enabled, and then holds
                // an empty list.
                string serialisedProjects = SerializationTools.ToXml(projects);
                File.WriteAllText(Path.Combine(modelPath, "BespokeProjects.xml"), serialisedProjects);

                if (projects.Count > 0)
                {
                    // save this to the client area just so that it can be viewed by local office if necessary
                    string projectList = string.Join(",", projects.Select(p => p.ProjectName));
                    // This writes into the ClientBespokeFiles folder that the per-project copies
                    // above target.
                    File.WriteAllText(Path.Combine(modelPath, ClientBespokeFilesSubfolder, "projects.txt"), projectList);
                }
            }

            BuildLog("----");
            BuildLog("Copied folders");

            SaveMergedBespoke(modelPath);
            BuildLog("----");

            return true;
        }

        /// <summary>
        /// Acts only when metadataKey equals nextKey and both bespoke keys are exactly "x". For
        /// example, ("k1","k1","x","x") copies the seven subfolders from ModelNext to ModelLive,
        /// writes "k1" to pegasus_check.txt and returns true. ("k1","k2","x","x") leaves everything
        /// unchanged and returns false.
        /// </summary>
        public bool AttemptModelAutoFix(string metadataKey, string nextKey, string nextBespokeKey, string liveBespokeKey)
        {
            bool result = false;

            if (metadataKey == nextKey && nextBespokeKey == "x" && liveBespokeKey == "x")
            {
                string source = ConfigurationManager.GetServerPath("ModelNext");
                string target = ConfigurationManager.GetServerPath("ModelLive");
                CopyDirectory(source, target, "ClientSupportFiles");
                CopyDirectory(source, target, "DatabaseHealthChecker");
                CopyDirectory(source, target, "DatabaseSchemaUpdater");
                CopyDirectory(source, target, "Documentation");
                CopyDirectory(source, target, "OperaORM");
                CopyDirectory(source, target, "ServerSupportFiles");
                CopyDirectory(source, target, "DataConnector");
                File.WriteAllText(Path.Combine(target, "pegasus_check.txt"), metadataKey);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The target subfolder is deleted and recreated even when the source subfolder is missing,
        /// so a missing source leaves an empty target. Paths are mapped by a string Replace of the
        /// source prefix with the target prefix.
        /// </summary>
        private void CopyDirectory(string sourceBase, string targetBase, string subdirectory)
        {
            string source = Path.Combine(sourceBase, subdirectory);
            string target = Path.Combine(targetBase, subdirectory);

            if (Directory.Exists(target)) Directory.Delete(target, true);
            Utils.SafeCreateDirectory(target, false);
            if (Directory.Exists(source))
            {
                var dir = new DirectoryInfo(source);
                // Directories are created before files so that each File.Copy finds its
                // destination folder. File.Copy does not overwrite, which is fine here because the
                // target tree was just emptied.
                foreach (var dirChild in dir.GetDirectories("*.*", SearchOption.AllDirectories))
                {
                    Utils.SafeCreateDirectory(dirChild.FullName.Replace(source, target), false);
                }
                foreach (var fileChild in dir.GetFiles("*.*", SearchOption.AllDirectories))
                {
                    string sb = fileChild.FullName.Replace(source, target);
                    File.Copy(fileChild.FullName, sb);
                }
            }
        }

        /// <summary>
        /// Classes and Other must exist for every project, because Directory.GetFiles throws on a
        /// missing folder. ReportDefinitions is optional, and reports from all projects share one
        /// folder, so the first project to supply a file name keeps it.
        /// </summary>
        private void DirectCopyBespoke(string bespokeBase, BespokeProject proj, string modelPath)
        {
            // Copy from Classes
            DirectCopyBespokeSubfolder(Path.Combine(bespokeBase, proj.ProjectCodeForIO, "Classes"), Path.Combine(modelPath, ClientBespokeFilesSubfolder, "Classes", proj.ProjectName), "from Classes");
            // Copy from Other
            DirectCopyBespokeSubfolder(Path.Combine(bespokeBase, proj.ProjectCodeForIO, "Other"), Path.Combine(modelPath, ClientBespokeFilesSubfolder, "Other", proj.ProjectName), "from Other");
            // Copy from ReportDefinitions
            var reports = Path.Combine(bespokeBase, proj.ProjectCodeForIO, "ReportDefinitions");
            if (Directory.Exists(reports))
                DirectCopyBespokeSubfolder(reports, Path.Combine(modelPath, "ReportDefinitions"), "from ReportDefinitions");

            // Copy Project definition
            string projectFile = Path.Combine(bespokeBase, proj.ProjectCodeForIO, proj.ProjectName + ".peg");
            if (File.Exists(projectFile))
            {
                // Lands in the project's Classes target folder created just above. File.Copy
                // throws if a file with that name was already copied there from the Classes
                // source.
                File.Copy(projectFile, Path.Combine(modelPath, ClientBespokeFilesSubfolder, "Classes", proj.ProjectName, proj.ProjectName + ".peg"));
                BuildLog("Copied file: " + proj.ProjectName + ".peg");
            }

            // Copy commands
            DirectCopyCommands(Path.Combine(bespokeBase, proj.ProjectCodeForIO), "GSSP_*", Path.Combine(modelPath, "ServerCommands", proj.ProjectCodeForIO), "from GSSP_*");
            DirectCopyCommands(Path.Combine(bespokeBase, proj.ProjectCodeForIO), "EXD_*", Path.Combine(modelPath, "ServerCommands", proj.ProjectCodeForIO), "from EXD_*");
        }

        /// <summary>
        /// Copies only the top-level files of sourceFolder. A file whose name already exists in the
        /// target is skipped and is not logged.
        /// </summary>
        private void DirectCopyBespokeSubfolder(string sourceFolder, string targetFolder, string note)
        {
            Utils.SafeCreateDirectory(targetFolder, false);
            foreach (string path in Directory.GetFiles(sourceFolder))
            {
                string target = Path.Combine(targetFolder, Path.GetFileName(path));
                if (File.Exists(target)) continue;
                File.Copy(path, target);
                BuildLog("Copied file: " + Path.GetFileName(path) + " (" + note + ")");
            }
        }

        private void DirectCopyCommands(string sourceFolder, string sourceSubfolders, string targetFolder, string note)
        {
            Utils.SafeCreateDirectory(targetFolder, false);
            foreach (string subsource in Directory.GetDirectories(sourceFolder, sourceSubfolders))
            {
                foreach (string dll in Directory.GetFiles(Path.Combine(sourceFolder, subsource), "*.dll", SearchOption.AllDirectories))
                {
                    string dllname = Path.Combine(targetFolder, Path.GetFileName(dll));
                    if (File.Exists(dllname)) continue;
                    File.Copy(dll, dllname);
                    BuildLog("Copied file: " + Path.GetFileName(dll) + " (" + note + ")");
                }
            }
        }

        #region Mergable Content

        /// <summary>
        /// Only *.xml files directly inside the project's Data folder are merged. A missing Data
        /// folder throws.
        /// </summary>
        private void LoadMergableBespoke(string sourceBasePath, BespokeProject proj)
        {
            string dataFolder = Path.Combine(sourceBasePath, proj.ProjectCodeForIO, "Data");
            foreach(string srcFile in Directory.GetFiles(dataFolder, "*.xml"))
            {
                LoadDataFile(srcFile);
            }
        }

        /// <summary>
        /// Splits each file into three parts. The header runs up to and including
        /// "&lt;/xsd:schema&gt;" plus two more characters. The body runs up to "&lt;/VFPData&gt;".
        /// The footer runs from that tag to the end of the file. For example, if the schema tag is
        /// found at 87, start is 87 + 13 + 2 = 102; with "&lt;/VFPData&gt;" at 500, the body is
        /// characters 102 to 499. If "&lt;/VFPData&gt;" is absent, end is -1 and Substring throws.
        /// </summary>
        private void LoadDataFile(string xmlFile)
        {
            string[] excludedFiles = new string[] { "cdxs.xml" };

            // The name is taken after the last backslash and lower-cased, so files whose names
            // differ only by case merge together. The lower-cased name is also the file name
            // written out.
            string filename = Utils.AfterLast(xmlFile, '\\', DelimiterNotFoundOption.ReturnOriginal).ToLower();
            if(!excludedFiles.Contains(filename))
            {
                string content = File.ReadAllText(xmlFile);
                int start = content.IndexOf("</xsd:schema>") + "</xsd:schema>".Length + 2;
                int end = content.IndexOf("</VFPData>");

                if(!_dataHeaders.ContainsKey(filename))
                    _dataHeaders.Add(filename, content.Substring(0, start));

                if (!_dataContents.ContainsKey(filename))
                    _dataContents.Add(filename, content.Substring(start, end - start));
                else
                    _dataContents[filename] += content.Substring(start, end - start);

                if (!_dataFooters.ContainsKey(filename))
                    _dataFooters.Add(filename, content.Substring(end));
            }
        }

        private void SaveMergedBespoke(string modelPath)
        {
            foreach (var key in _dataHeaders.Keys)
            {
                BuildLog("Merged contents for: " + key);
            }

            SaveDataFolder(Path.Combine(modelPath, ClientBespokeFilesSubfolder, "Data"));
        }

        /// <summary>
        /// Each file is written as header + merged body + footer. All three parts were added
        /// together for each key, so every loaded name produces one output file.
        /// </summary>
        private void SaveDataFolder(string targetPath)
        {
            Utils.SafeCreateDirectory(targetPath, false);
            foreach (var pair in _dataHeaders)
            {
                string doc = pair.Value;
                string filename = pair.Key;
                if (_dataContents.ContainsKey(filename))
                    doc += _dataContents[filename];
                if (_dataFooters.ContainsKey(filename))
                    doc += _dataFooters[filename];
                File.WriteAllText(Path.Combine(targetPath, filename), doc);
            }
            BuildLog("Merged files saved");
        }

        #endregion

        private void BuildLog(string message)
        {
            _buildLog.AppendLine(message);
        }
    }
}
