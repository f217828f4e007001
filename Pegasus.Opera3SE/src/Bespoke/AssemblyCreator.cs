/*
 * Runs a metadata-driven component generator that builds several assemblies, documentation and
 * support files under a model folder, and collects progress text as it goes. The caller sets
 * TargetPath and SourcePaths, may call SetProgressClient, and then calls Create. Create registers
 * each source except the last as a numbered data dictionary and the last as the live dictionary.
 * It queues each output with paths resolved by GetFullTarget and then runs generation. Feedback
 * lines go into a log for the run and, if a progress client is set, out as progress messages.
 * Create returns false after an exception or any feedback line that begins with "ERROR".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Bespoke
{
    internal class AssemblyCreator
    {
        /// <summary>
        /// The model root. Its parent folder becomes the cache root, so it must not be a drive
        /// root: Directory.GetParent returns null there, and that call is made outside the try
        /// block.
        /// </summary>
        public string TargetPath { get; internal set; }
        /// <summary>
        /// An ordered list of metadata folders in which the last entry is the live dictionary. It
        /// needs at least one entry, because an empty list makes chain[filesToRead - 1] index -1,
        /// which throws inside the try block and ends as a failed run.
        /// </summary>
        public List<string> SourcePaths { get; internal set; }

        /// <summary>
        /// Set by a caught exception or by any feedback line that starts with "ERROR", including
        /// lines the generator raises through its Feedback event during Generate.
        /// </summary>
        private bool _failed { get; set; }
        /// <summary>
        /// The log for one run. Create recreates it on each call and writes it to buildlog.txt when
        /// it finishes.
        /// </summary>
        private StringBuilder _creationLog { get; set; }
        /// <summary>
        /// Set only by SetProgressClient. While it is null, the null-conditional calls skip both
        /// progress messages and error logging.
        /// </summary>
        private ICoreObjects _coreObjects { get; set; }
        private CommonRequestHeader _header { get; set; }
        /// <summary>
        /// A log owned by the caller and passed to the constructor. This class only appends to it.
        /// </summary>
        private StringBuilder _buildLog;
        /// <summary>
        /// Null while Create runs. Afterwards it holds the completed or failed summary line.
        /// </summary>
        internal string LastLineOfLog { get; private set; }

        private string _modelPath;
        private string _cachePath;

        public AssemblyCreator(StringBuilder buildLog)
        {
            SourcePaths = new List<string>();
            _buildLog = buildLog;
        }

        public bool Create()
        {
            _failed = false;
            LastLineOfLog = null;
            _modelPath = this.TargetPath;
            // If the target is ...\Models\Next, the cache root here is ...\Models. Every
            // {CacheRoot} path below resolves under it.
            _cachePath = Directory.GetParent(this.TargetPath).FullName;
            _creationLog = new StringBuilder();

            OperaComponentsGenerator.ComponentGenerator cg = new OperaComponentsGenerator.ComponentGenerator();
            try
            {
                string[] chain = SourcePaths.ToArray();
                int filesToRead = chain.Length;

                //build 'metadatastack'
                BuildLog("Determining metadata stack");
                // For three sources, indexes 0 and 1 are added as data dictionaries and chain[2]
                // becomes the live dictionary below. With one source the loop does not run.
                for (int metaCounter = 0; metaCounter < filesToRead - 1; metaCounter++)
                {
                    Generator_Feedback(string.Format("Source {0}: {1}", metaCounter, chain[metaCounter]));
                    BuildLog(string.Format("Source {0}: {1}", metaCounter, chain[metaCounter]));
                    cg.AddDataDictionary(chain[metaCounter], metaCounter);
                }
                Generator_Feedback(string.Format("Source {0}: {1}", filesToRead - 1, chain[filesToRead - 1]));
                BuildLog(string.Format("Source {0}: {1}", filesToRead - 1, chain[filesToRead - 1]));
                // The last source is not passed to AddDataDictionary. It is wrapped in a
                // MetadataFolders instance and set as the live dictionary.
                cg.LiveDataDictionary = new DataDictionaryHelper.Helpers.MetadataFolders(chain[filesToRead - 1], String.Empty, false, true);
                BuildLog("----");

                Generator_Feedback($"Target: {_modelPath}");
                // The blank line separates the list of sources from the generator's own output in
                // buildlog.txt.
                _creationLog.AppendLine();

                //build orm
                var bld = true;
                var replace = true;
                var del = false;
                // Paths use {ModelRoot} for deliverables and {CacheRoot} for generated solutions,
                // so build intermediates stay outside the model folder.
                var ormFile = GetFullTarget(@"{ModelRoot}\OperaORM\PegasusOperaORM.dll");
                var ormSln = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\OperaORM\OperaORM.sln");
                Utils.SafeCreateDirectory(ormFile, true);
                if (bld || del)
                    cg.OutputOptions.DoGenerateEntityFrameworkOrm(bld, ormFile, del, ormSln, replace);

                // Generate the database schema updater.
                var schemaUpdaterBuild = true;
                var schemaUpdaterDelete = false;
                var schemaUpdaterFile = GetFullTarget(@"{ModelRoot}\DatabaseSchemaUpdater\PegasusDatabaseSchemaUpdater.dll");
                var schemaUpdaterSln = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\DatabaseSchemaUpdater\DatabaseSchemaUpdater.sln");
                if (schemaUpdaterBuild || schemaUpdaterDelete)
                    cg.OutputOptions.DoGenerateSchemaUpdater(schemaUpdaterBuild, schemaUpdaterFile, schemaUpdaterDelete, schemaUpdaterSln);

                // Generate the documentation.
                var documentate = true;
                var documentFolder = GetFullTarget(@"{ModelRoot}\Documentation");
                if (documentate)
                    cg.OutputOptions.DoGenerateDocumentation(documentFolder);

                //ClientSupportFiles
                var copyClientSupport = true;
                var clientSupportFilesDest = GetFullTarget(@"{ModelRoot}\ClientSupportFiles");
                if (copyClientSupport)
                    cg.OutputOptions.DoGenerateClientSupportFiles(clientSupportFilesDest);

                //DatabaseHealthChecker
                var buildHealthChecker = true;
                var deleteHealthChecker = false;
                var databaseHealthCheckerFile = GetFullTarget(@"{ModelRoot}\DatabaseHealthChecker\PegasusDatabaseHealthChecker.dll");
                var databaseHealthCheckerSln = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\DatabaseHealthChecker\DatabaseHealthChecker.sln");

                Utils.SafeCreateDirectory(databaseHealthCheckerFile, true);
                if (buildHealthChecker || deleteHealthChecker)
                    cg.OutputOptions.DoGenerateDatabaseHealthChecker(buildHealthChecker, databaseHealthCheckerFile, deleteHealthChecker, databaseHealthCheckerSln);

                // Generate the data dictionary assistant.
                var buildAssistant = true;
                var deleteAssistant = false;
                var dataDictionaryAssistantFile = GetFullTarget(@"{ModelRoot}\ServerSupportFiles\DataDictionaryAssistant\DataDictionaryAssistant.dll");
                var dataDictionaryAssistantSln = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\DataDictionaryAssistant\DataDictionaryAssistant.sln");
                Utils.SafeCreateDirectory(dataDictionaryAssistantFile, true);
                if (buildAssistant || deleteAssistant)
                    cg.OutputOptions.DoGenerateDataDictionaryAssistant(buildAssistant, dataDictionaryAssistantFile, deleteAssistant, dataDictionaryAssistantSln);

                //ZalreZa
                if (!string.IsNullOrEmpty(Pegasus.Opera3SE.DataConnector.DataConnectorLicenceUtils.GetDataConnectorLicenceKey(false)))
                {
                    var buildZalreZa = true;
                    var deleteZalreZa = false;
                    var zalreZaFile = GetFullTarget(@"{ModelRoot}\DataConnector\ZalreZa.dll");
                    var zalreZaSln = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\DataConnector\ZalreZa.sln");
                    var zalreZaReferences = ConfigurationManager.GetServerPath("Main", "DCRefs");
                    Utils.SafeCreateDirectory(zalreZaFile, true);
                    if (buildZalreZa || deleteZalreZa)
                        cg.OutputOptions.DoGenerateZalreZa(buildZalreZa, zalreZaFile, deleteZalreZa, zalreZaSln, zalreZaReferences);
                }

                // The cache folder, reset flag and feedback handler are set just before Generate,
                // so messages raised while generating reach Generator_Feedback and can set
                // _failed.
                cg.DestinationCacheFolder = GetFullTarget(@"{CacheRoot}\CodeGeneratorResult\CachedFiles");
                cg.ForceCacheFolderReset = false;
                cg.Feedback += Generator_Feedback;

                BuildLog("Starting generation");
                cg.Generate();
            }
            catch (Exception ex)
            {
                Generator_Feedback("Exception during generation: " + ex.Message);
                BuildLog("Exception during generation: " + ex.Message);
                // Reporting to the core logging is skipped when no progress client was set. The
                // failure still shows in both logs and in the return value.
                _coreObjects?.Logging.WriteError("Error during AssemblyCreator.Create", ex);
                _failed = true;
            }

            // Example: a run with no exception and no "ERROR" line, with 0 errors and 2 warnings,
            // ends with "Generation completed with 0 errors and 2 warnings". The counts are read
            // from cg even after an exception, because cg is created before the try block.
            if(!_failed)
            {
                LastLineOfLog = string.Format("Generation completed with {0} errors and {1} warnings", cg.ErrorCount, cg.WarningCount);
            }
            else
            {
                LastLineOfLog = string.Format("Generation failed with {0} errors and {1} warnings", cg.ErrorCount, cg.WarningCount);
            }

            BuildLog(LastLineOfLog);
            // The summary also goes through Generator_Feedback, so it becomes the last line of
            // buildlog.txt. It does not start with "ERROR", so it cannot change the result.
            Generator_Feedback(LastLineOfLog);

            // This runs outside the try block, so an IO error here (for example a missing target
            // folder) propagates out of Create instead of being returned as false.
            File.WriteAllText(Path.Combine(_modelPath, "buildlog.txt"), this._creationLog.ToString());

            return !_failed;
        }

        /// <summary>
        /// Must be called before Create for progress and errors to reach the caller. The header is
        /// only used when coreObjects is not null.
        /// </summary>
        internal void SetProgressClient(CommonRequestHeader header, ICoreObjects coreObjects)
        {
            _coreObjects = coreObjects;
            _header = header;
        }

        /// <summary>
        /// A null message is logged as "----". The |= means an "ERROR" line latches the failure for
        /// the rest of the run. The prefix match is case-sensitive.
        /// </summary>
        void Generator_Feedback(string progressText)
        {
            var msg = progressText ?? "----";
            _failed |= msg.StartsWith("ERROR");
            _creationLog.AppendLine(msg);
            _coreObjects?.InternalMessaging.SendProgress(_header, new ProgressMessage { Ongoing = true, MessageText1 = msg }, false);
        }

        #region Utilities
        /// <summary>
        /// Replaces {CacheRoot} and then {ModelRoot} with the paths captured by Create, so it is
        /// only valid during or after Create. For example, "{ModelRoot}\Documentation" with model
        /// path M becomes "M\Documentation". A null or empty input is returned unchanged.
        /// </summary>
        private string GetFullTarget(string partPath)
        {
            if (!String.IsNullOrEmpty(partPath) && partPath.Contains("{CacheRoot}"))
                partPath = partPath.Replace("{CacheRoot}", _cachePath);
            if (!String.IsNullOrEmpty(partPath) && partPath.Contains("{ModelRoot}"))
                partPath = partPath.Replace("{ModelRoot}", _modelPath);
            return partPath;
        }

        /// <summary>
        /// Unlike Generator_Feedback, this writes only to the caller's log. It has no effect on
        /// failure state or on progress messages.
        /// </summary>
        private void BuildLog(string message)
        {
            _buildLog.AppendLine(message);
        }

        #endregion
    }
}
