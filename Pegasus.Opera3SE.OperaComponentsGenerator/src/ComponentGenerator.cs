/*
 * Runs one generation pass. The constructor clears a static metadata stack that AddDataDictionary
 * and LiveDataDictionary then fill, and Generate reads that stack through DataDictHelper, so
 * layers and the live dictionary belong before Generate. Generate builds the component generators
 * that OutputOptions switches on and routes their events into Feedback and the two counts. It then
 * calls the same hooks on every component in a fixed order: once for modules, PDS contexts and
 * user roles; per database for tables, data queries, joins and seeding files; and finally Finish.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator
{
    /// <summary>
    /// Entry point of the generator: reads the metadata stack (the layers added with
    /// AddDataDictionary, then the live dictionary) and hands every module, PDS context, user role,
    /// database, table, data query and join to the component generators switched on in
    /// OutputOptions, which write and compile their outputs.
    /// </summary>
    public class ComponentGenerator
    {
        /// <summary>
        /// Gets one finished line, already prefixed with "ERROR: " or "WARNING: " where it counts
        /// as one.
        /// </summary>
        public delegate void FeedbackDelegate(string message);

        /// <summary>
        /// Every line of progress; errors start with "ERROR" and warnings with "WARNING".
        /// </summary>
        public event FeedbackDelegate Feedback;

        /// <summary>
        /// The same instance is passed to every component that Generate creates, and Generate also
        /// reads it to choose those components.
        /// </summary>
        public GenerateOptions OutputOptions { get; set; } = new GenerateOptions();

        /// <summary>
        /// When null or empty, the cache step is skipped; otherwise it runs and reports before any
        /// component is created.
        /// </summary>
        public string DestinationCacheFolder { get; set; }
        /// <summary>
        /// Read only when DestinationCacheFolder is set; Reset then runs before the cache's
        /// messages are reported.
        /// </summary>
        public bool ForceCacheFolderReset { get; set; }

        /// <summary>
        /// Reset to zero by each Generate and raised by component Error events and cache errors;
        /// WarningCount also rises for each skipped output.
        /// </summary>
        public int ErrorCount { get; private set; }
        public int WarningCount { get; private set; }

        public ComponentGenerator()
        {
            // The metadata stack is static in the helper, so a new generator starts from an empty one.
            DataDictHelper.ClearAllDataDictionaries();
        }

        /// <summary>
        /// Adds a metadata layer; lower layers are read first and later ones override them.
        /// </summary>
        public void AddDataDictionary(string path, int layer)
        {
            DataDictHelper.AddMetadataProject(path, layer);
        }

        /// <summary>
        /// The setter copies the four values of the given folders into the helper, so a null value
        /// throws; the getter returns whatever the helper holds.
        /// </summary>
        public MetadataFolders LiveDataDictionary
        {
            get { return DataDictHelper.LiveMetadataProject; }
            set { DataDictHelper.SetLiveMetadataProject(value.Root, value.ProjectName, value.IsSealedMetadataProject, value.IsEditableMetadataProject); }
        }

        public void Generate()
        {
            ErrorCount = 0;
            WarningCount = 0;
            // GeneratorOptions is static, so this flag holds for every component of this run and
            // stays set after it.
            GeneratorOptions.GenerateObsoleteMembers = OutputOptions.DoGenerateObsoleteMembers;

            if (!string.IsNullOrEmpty(DestinationCacheFolder))
            {
                var cache = new CachedFilesGenerator(DestinationCacheFolder);
                if (ForceCacheFolderReset)
                    cache.Reset();
                // Cache messages pass through the same counting and prefixing as component
                // messages.
                ReportGeneratorFeedback(cache);
            }

            // Components run in the order they are added here: for each hook the schema updater
            // goes first and the data dictionary assistant last.
            var components = new List<CoreComponentGenerator>();
            if (OutputOptions.SchemaUpdater.DoGenerate)
                components.Add(new SchemaUpdaterComponentGenerator(OutputOptions));
            if (OutputOptions.ClientSupportFiles.DoGenerate)
                components.Add(new ClientSupportFilesComponentGenerator(OutputOptions));
            if (OutputOptions.Documentation.DoGenerate)
                components.Add(new DocumentationComponentGenerator(OutputOptions));
            if (OutputOptions.DatabaseHealthChecker.DoGenerate)
                components.Add(new DatabaseHealthCheckerComponentGenerator(OutputOptions));
            if (OutputOptions.DataDictionaryAssistant.DoGenerate)
                components.Add(new DataDictionaryAssistantComponentGenerator(OutputOptions));

            // The generators of these outputs are not built (their templates are in no file); asking for
            // them is reported so the caller's log shows they were not produced.
            if (OutputOptions.EntityFrameworkOrm.DoGenerate)
                ReportNotGenerated("Opera ORM");
            if (OutputOptions.ReportingService.DoGenerate)
                ReportNotGenerated("Reporting Service");
            if (OutputOptions.ZalreZa.DoGenerate)
                ReportNotGenerated("ZalreZa");

            // Handlers are attached to newly created components, so none is subscribed twice; all
            // three events end in OnFeedback, but only Error and Warning change a count.
            foreach (var component in components)
            {
                component.Error += (name, message) => { ErrorCount++; OnFeedback($"ERROR: {name}: {message}"); };
                component.Warning += (name, message) => { WarningCount++; OnFeedback($"WARNING: {name}: {message}"); };
                component.Feedback += (name, message) => OnFeedback($"{name}: {message}");
            }

            OnFeedback("Loading the data dictionary");
            var root = new DDDataDictionaryRootModel();
            // The root supplies modules, PDS contexts and user roles, and is passed to
            // LoadDatabaseModel for each database.
            root.LoadFromFile();

            // Each stage completes on every component before the next begins, so all components
            // are initialised before any sees a module.
            components.ForEach(c => c.Initialise());
            components.ForEach(c => c.ProcessModules(root.Modules));
            components.ForEach(c => c.ProcessPDSContexts(root.PDSContexts));
            components.ForEach(c => c.ProcessUserRoles(root.UserRoles));

            // Databases are enumerated from the helper's metadata stack, not from the root model.
            foreach (MetadataDatabase database in DataDictHelper.Databases)
            {
                OnFeedback($"Processing database {database.Name}");
                var databaseModel = DataDictHelper.LoadDatabaseModel(database.Name, root);

                components.ForEach(c => c.PreProcessDatabase(database, databaseModel));

                foreach (string tableName in DataDictHelper.GetTableList(database.Name))
                {
                    // Each table is loaded and handed to all components before the next one is
                    // read.
                    var table = DataDictHelper.LoadTableDefinition(database.Name, tableName, false, databaseModel);
                    components.ForEach(c => c.ProcessTable(database, table));
                }

                // Data queries and joins come from the database model loaded above, not from the
                // table list.
                foreach (DDDataQueryModel dataQuery in databaseModel.DataQueries)
                    components.ForEach(c => c.ProcessDataQuery(database, dataQuery));

                foreach (DDTableJoinModel join in databaseModel.TableJoins)
                    components.ForEach(c => c.ProcessTableJoin(join));

                // Seeding files, ProcessDatabase and PostProcessDatabase follow all of this
                // database's tables, queries and joins, so they run after the per-item hooks have
                // seen every item.
                components.ForEach(c => c.ProcessSeedingFiles(database));
                components.ForEach(c => c.ProcessDatabase(database, databaseModel));
                components.ForEach(c => c.PostProcessDatabase(database, databaseModel));
            }

            // Runs once, after the last database.
            components.ForEach(c => c.Finish());
        }

        /// <summary>
        /// Counted as a warning, so WarningCount includes each requested output that was skipped.
        /// </summary>
        private void ReportNotGenerated(string component)
        {
            WarningCount++;
            OnFeedback($"WARNING: {component}: not generated, this build of the generator has no templates for it");
        }

        /// <summary>
        /// Messages that are neither Error nor Warning are passed on without a prefix and are not
        /// counted.
        /// </summary>
        private void ReportGeneratorFeedback(CoreFeedbackProcess process)
        {
            foreach (var message in process.Feedback)
            {
                if (message.FeedbackType == GeneratorFeedbackType.Error)
                {
                    ErrorCount++;
                    OnFeedback("ERROR: " + message.Message);
                }
                else if (message.FeedbackType == GeneratorFeedbackType.Warning)
                {
                    WarningCount++;
                    OnFeedback("WARNING: " + message.Message);
                }
                else
                    OnFeedback(message.Message);
            }
        }

        /// <summary>
        /// With no subscriber the message is dropped, but the counts have already changed.
        /// </summary>
        private void OnFeedback(string message)
        {
            Feedback?.Invoke(message);
        }
    }
}
