/*
 * Generates the Schema Updater project for each metadata database. It writes a solution, a project
 * and an assembly info file, zipped seeding data, and per-table seeding, demo data, schema, index,
 * create and permission scripts. It also writes view scripts, copies the dictionary's SQL scripts,
 * and builds a C# schema manager class that ties them together. StartGeneration writes the header
 * files. Then, per database, PreProcessDatabase prepares folders and clears per-database state,
 * ProcessTable and ProcessDataQuery write scripts and record them in the static
 * SchemaUpdaterCache, and PostProcessDatabase reads those records before clearing them.
 * ProcessUserRoles fills role lists that the table and view steps read, so it must run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Seeding;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SqlScripts;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Views;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseSchemaManagers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.Properties;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Secuirty;
using System.Data.SqlClient;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;


namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    /// <summary>
    /// Output is written through the generators the constructor adds to AllGenerators, one for
    /// compiled output and one for source code; with both options off, the constructor adds none.
    /// </summary>
    internal class SchemaUpdaterComponentGenerator : CoreComponentGenerator
    {
        #region Properties

        /// <summary>
        /// Holds the output options for the generation of the Schema Updater
        /// </summary>
        private GenerateOutputSettings.GenerateOptions OutputOptions { get; set; }

        #endregion

        #region Constructor

        public SchemaUpdaterComponentGenerator(GenerateOutputSettings.GenerateOptions outputOptions)
        {
            ComponentName = "Schema Updater";
            // Compiled and source output are chosen independently, so both, one or neither
            // generator may be added.
            if (outputOptions.SchemaUpdater.DoGenerateCompiledFiles)
            {
                // The compiled generator gets the configured output path and a fixed assembly name
                // for the schema updater.
                AllGenerators.Add(new Generators.DllGenerator(GeneratedComponents.SchemaUpdater, outputOptions.SchemaUpdater.CompiledFilePath, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater"));
            }

            if (outputOptions.SchemaUpdater.DoGenerateSourceCode)
            {
                // The project name passed to the source generator is derived from the configured
                // source code path by the settings object.
                AllGenerators.Add(
                    new Generators.SourceCodeGenerator(
                        GeneratedComponents.SchemaUpdater, 
                        outputOptions.SchemaUpdater.GetProjectNameFromSolution(outputOptions.SchemaUpdater.SourceCodePath)));
            }

            // Stored for GenerateSchemaUpdaterHeaderFiles, which derives the solution and project
            // file names from SourceCodePath.
            OutputOptions = outputOptions;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to call before processing any metadata.
        /// </summary>
        public override void StartGeneration()
        {
            // Pre-process the folders for the Schema Updater
            foreach (var f in SchemaUpdaterPaths.ProjectFolders.GetAll())
            {
                // Every fixed project folder is pre-processed with false, whereas
                // ProcessSeedingFiles passes true for its seeding folder; what the flag changes
                // lies in the base class.
                PreProcessFolder(GeneratedComponents.SchemaUpdater, f, false);
            }

            #region Create Files

            // Create the Solution, Project and Assembly Info Files
            GenerateSchemaUpdaterHeaderFiles();

            #endregion
        }

        /// <summary>
        /// Generate all the static files for the Schema Updater
        /// These files are generated anytime we update the metadata.
        /// This would allow one to simply update the static files if you can guarantee that the metadata hasn't updated.
        /// </summary>
        private void GenerateSchemaUpdaterHeaderFiles()
        {
            // Create the Solution File
            var solutionFileTemplate = new SolutionFileTemplate();
            // The solution file is written one level above the project folder ("..") and takes the
            // last segment of SourceCodePath unchanged.
            GenerateFile(GeneratedComponents.SchemaUpdater, "..", Path.GetFileName(OutputOptions.SchemaUpdater.SourceCodePath), solutionFileTemplate.TransformText(), false);

            // Create the Project File
            var projectFileTemplate = new ProjectFileTemplate();
            // The project file reuses that name with its extension swapped and sits at the project
            // root (""), so a path ending in Foo.sln gives Foo.csproj, and one ending in Foo gives
            // Foo.csproj too.
            GenerateFile(GeneratedComponents.SchemaUpdater, "", Path.ChangeExtension(Path.GetFileName(OutputOptions.SchemaUpdater.SourceCodePath), "csproj"), projectFileTemplate.TransformText(), false);

            // Create the Assembly Info File
            var assemblyInfoTemplate = new AssemblyInfoTemplate();
            // None of the three header templates takes metadata, so their output depends only on
            // the templates themselves.
            GenerateFile(GeneratedComponents.SchemaUpdater, "Properties", "AssemblyInfo.cs", assemblyInfoTemplate.TransformText(), false);
        }

        /// <summary>
        /// Method called for each MetadataDatabase to handle Seeding Files.
        /// </summary>
        /// <param name="database"></param>
        public override void ProcessSeedingFiles(MetadataDatabase database)
        {
            // Pre-process the seeding files folder
            PreProcessFolder(GeneratedComponents.SchemaUpdater, database.SeedingFilesProjectSubFolder, true);
            // Copy the seeding files
            var allFolderPaths = (DataDictHelper.AllMetadataProjects.Select(d => d.SeedingFiles(database.Name)).ToList());
            // The live metadata project's seeding path is appended after all other projects, so
            // its folders are zipped last.
            allFolderPaths.Add(DataDictHelper.LiveMetadataProject.SeedingFiles(database.Name));
            // Seeding roots that don't exist are skipped, and only their immediate subfolders are
            // taken, each becoming one archive; loose files lying directly in a root are not
            // copied.
            var folders = allFolderPaths.Where(s => Directory.Exists(s)).SelectMany(s => Directory.GetDirectories(s)).ToList();
            foreach (var folder in folders)
            {
                // The archive is named after the subfolder and placed in the database's seeding
                // subfolder, e.g. .../Customers becomes Customers.zip; GetFileNameWithoutExtension
                // also drops anything after a last dot in the folder name.
                var zipFile = Path.Combine(database.SeedingFilesProjectSubFolder, Path.GetFileNameWithoutExtension(folder) + ".zip");
                CopyFilesToZipFile(GeneratedComponents.SchemaUpdater, folder, zipFile);
            }
        }

        /// <summary>
        /// Method called before any database is processed
        /// </summary>
        /// <param name="database"></param>
        /// <param name="databaseModel"></param>
        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            // Every registered generator, compiled and source alike, prepares the six per-database
            // folders before any script for this database is written.
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, database.SqlScriptsProjectSubFolder, false));
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, false));
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, database.DatabaseSchemaManagerProjectSubFolder, false));
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, database.SeedingScriptsProjectSubFolder, false));
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, database.SecurityScriptsProjectSubFolder, false));
            // The views folder comes from a path built on the database name rather than from a
            // database property; the same path is used later for view scripts and
            // RemoveAllViews.sql.
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.SchemaUpdater, SchemaUpdaterPaths.ProjectFolders.Views(database.Name), false));

            // Generate the RemoveAllViews script file (i.e. needs to be done once per database to match namespace)
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, SchemaUpdaterPaths.ProjectFolders.Views(database.Name), "RemoveAllViews.sql", new RemoveAllViewsScriptTemplate().TransformText());
            
            // Cache Reset
            SchemaUpdaterCache.ResetDatabase();
        }

        /// <summary>
        /// Process the user roles 
        /// </summary>
        /// <param name="userRoles"></param>
        public override void ProcessUserRoles(List<DDUserRoleModel> userRoles)
        {
            var userRoleModelMapper = new SqlUserRoleModelMapper();
            // A role is kept only if its Inactive value is not exactly "Yes" and its Visible value
            // is exactly "Yes". The comparisons are case-sensitive, so a role with "yes" for both
            // counts as active but not visible. These mapped models later feed the schema manager
            // model.
            SchemaUpdaterCache.AllUserRoles = userRoles.Where(r => r[UserRoleElement.Inactive].Value != "Yes" && r[UserRoleElement.Visible].Value == "Yes").Select(r => userRoleModelMapper.BuildModel(r)).ToList();
            // The unmapped roles feed the table permission and view mappers. Every kept role has
            // Visible "Yes" and OrderBy is stable, so input order is kept. Both role lists survive
            // ResetDatabase, so one call serves every later database.
            SchemaUpdaterCache.AllSqlServerUserRoles = userRoles.Where(r => r[UserRoleElement.Inactive].Value != "Yes" && r[UserRoleElement.Visible].Value == "Yes").OrderBy(r => r[UserRoleElement.Visible].Value).ToList(); // ToList is just for a deterministic order
        }

        /// <summary>
        /// Method to call for each SqlServer Table Metadata Document.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="tableDefinition"></param>
        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            // Don't deal with NextID Table.
            if (tableDefinition[TableElement.Name].Value.ToLower() != "nextid")
            {
                // Create the Seed Table Model and the seeding files if appropriate
                var seedTableModelMapper = new SeedTableModelMapper();
                // This flag is set for each table from its own HasDemoData value, so only tables
                // with HasDemoData = "Yes" get a demo data script.
                SchemaUpdaterCache.CreateDemodata = tableDefinition[TableElement.HasDemoData].Value == "Yes";
                // The hash model supplies the table name and the seeding and demo data file names,
                // while the full model feeds the templates.
                var seedTableHashModel = seedTableModelMapper.BuildContentsHash(tableDefinition);
                var seedTableModel = seedTableModelMapper.BuildModel(tableDefinition);
                // Mapper messages are reported before any file is written, and the seeding path
                // continues whatever they contain.
                ReportMapperFeedback(seedTableModelMapper);

                // Either flag enables seeding, but a table with no seeding rows still gets no
                // seeding script.
                if (tableDefinition[TableElement.MustMaintainSeedData].Value == "Yes" || tableDefinition[TableElement.SeedDataOverwriteWithCSharp].Value == "Yes")
                {
                    if (tableDefinition.SeedingData.Rows.Count > 0)
                    {
                        var seedingScriptTemplate = new TableSeedingScriptTemplate(seedTableModel);
                        GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SeedingScriptsProjectSubFolder, seedTableHashModel.SeedingScriptFileName, seedingScriptTemplate.TransformText());
                        // Recorded as the table name paired with namespace plus file name, e.g.
                        // namespace N and file F give "N.F"; PostProcessDatabase hands these to
                        // the schema manager model.
                        SchemaUpdaterCache.AllSeedingScripts.Add(new KeyValuePair<string, string>(seedTableHashModel.TableName, database.SeedingScriptsProjectNamespace + "." + seedTableHashModel.SeedingScriptFileName));
                    }
                }

                // Demo data depends neither on the seeding flags nor on the number of seeding
                // rows.
                if (SchemaUpdaterCache.CreateDemodata)
                {
                    var demodataScriptTemplate = new TableDemodataScriptTemplate(seedTableModel);
                    GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SeedingScriptsProjectSubFolder, seedTableHashModel.DemodataScriptFileName, demodataScriptTemplate.TransformText());
                    // Uses the same key and namespaced name format as the seeding entries, kept in
                    // a separate list.
                    SchemaUpdaterCache.AllDemodataScripts.Add(new KeyValuePair<string, string>(seedTableHashModel.TableName, database.SeedingScriptsProjectNamespace + "." + seedTableHashModel.DemodataScriptFileName));
                }
            }
            // Generate the Schema Update Script
            var updateTableSchemaModelMapper = new UpdateTableSchemaModelMapper();
            // From here on every table is processed, NextID included, and this mapper also takes
            // the database.
            var updateTableModel = updateTableSchemaModelMapper.BuildModel(tableDefinition, database);
            ReportMapperFeedback(updateTableSchemaModelMapper);

            // The update, index and create scripts share one model and one folder; they differ
            // only in template and in the file name the model gives each.
            var updateTableScriptTemplate = new UpdateTableSchemaScriptTemplate(updateTableModel);
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, updateTableModel.UpdateSchemaFilename, updateTableScriptTemplate.TransformText());

            var updateTableIndexesScriptTemplate = new UpdateTableIndexesScriptTemplate(updateTableModel);
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, updateTableModel.UpdateIndexesFilename, updateTableIndexesScriptTemplate.TransformText());
            
            var createTableScriptTemplate = new CreateTableSchemaScriptTemplate(updateTableModel);
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, updateTableModel.CreateSchemaFilename, createTableScriptTemplate.TransformText());
            
            // update role table permissions request scripts
            var updateTablePermissionsModelMapper = new TablePermissionsModelMapper();
            // Permissions are built from the raw role list filled by ProcessUserRoles, so roles
            // must be loaded first for them to appear in this script.
            var updateUserRolePermissionsRequestScriptTemplate = new UpdateTableRolePermissionsTemplate(updateTablePermissionsModelMapper.BuildModel(tableDefinition, SchemaUpdaterCache.AllSqlServerUserRoles));
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, updateTableModel.UpdateTablePermissionsFilename, updateUserRolePermissionsRequestScriptTemplate.TransformText());

            // Added after all of the table's scripts are written; PostProcessDatabase uses the
            // full list for tidy tables and the schema manager.
            SchemaUpdaterCache.AllTableModels.Add(updateTableModel);
        }

        /// <summary>
        /// Method called to process Data Query Metadata models.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="dataQuery"></param>
        public override void ProcessDataQuery(MetadataDatabase database, DDDataQueryModel dataQuery)
        {
            // Ignore Data Queries that aren't selected to be created as SQL Views.
            if (dataQuery[DataQueryElement.CreateSqlServerView].Value == "Yes")
            {
                // Create the View SQL strings
                var sqlServerSelectViewModelMapper = new SqlServerViewModelMapper();
                // The view mapper also receives the role list, so view output depends on
                // ProcessUserRoles having run.
                var sqlServerViewModel = sqlServerSelectViewModelMapper.BuildModel(dataQuery, SchemaUpdaterCache.AllSqlServerUserRoles);
                ReportMapperFeedback(sqlServerSelectViewModelMapper);

                // Don't create view script when the definition has generated errors, or the script is empty
                if (!sqlServerSelectViewModelMapper.Errors.Any() && !string.IsNullOrEmpty(sqlServerViewModel.ViewSelectCommand))
                {
                    var createViewScriptTemplate = new CreateViewScriptTemplate(sqlServerViewModel);
                    // Written into the same views folder that PreProcessDatabase prepared and
                    // where RemoveAllViews.sql is placed.
                    GenerateProjectFile(GeneratedComponents.SchemaUpdater, SchemaUpdaterPaths.ProjectFolders.Views(database.Name), sqlServerViewModel.ScriptFilename, createViewScriptTemplate.TransformText());
                    // Unlike the seeding entries, the value here is the bare script file name with
                    // no namespace, keyed by the data query name.
                    SchemaUpdaterCache.AllCreateViewScripts.Add(new KeyValuePair<string, string>(dataQuery[DataQueryElement.Name].Value, sqlServerViewModel.ScriptFilename));
                }
            }
        }

        /// <summary>
        /// Method call once any metadata has been processed on each MetadataDatabase
        /// </summary>
        public override void PostProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            // List of Sql Scripts
            var allSqlScriptFilenames = DataDictHelper.GetSqlScriptsList(database.Name).Select(s => new KeyValuePair<String, String>(s[SqlScriptElement.Name].Value + ".sql", s[SqlScriptElement.Content].Value)).ToList();
            var updateSqlScriptsTemplate = new UpdateSqlScriptsTemplate(allSqlScriptFilenames);

            // The dictionary's scripts arrive as pairs of Name + ".sql" and content; the renamed
            // names collected here, not the original keys, go to the schema manager model.
            var allSqlScriptFilenamesWithDatabaseName = new List<String>();
            foreach (var sqlScriptFilename in allSqlScriptFilenames)
            {
                // Reformat the script filename to contain the database name
                var newName = Path.GetFileNameWithoutExtension(sqlScriptFilename.Key) + "_" + database.Name + ".sql";
                // For script "Init" in database "Sales", the key Init.sql becomes Init_Sales.sql,
                // so each database's copy carries its own name.
                allSqlScriptFilenamesWithDatabaseName.Add(newName);

                // Add the files to the appropriate project folder
                GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SqlScriptsProjectSubFolder, newName, sqlScriptFilename.Value);
            }

            // Tidy Tables - has to be executed last thing after everything else
            var tidyTablesScriptModelMapper = new TidyTablesScriptModelMapper();
            // Tidy tables is built from every table model recorded for this database, so it must
            // come after all ProcessTable calls.
            var tidyTablesScriptTemplate = new TidyTablesScriptTemplate(tidyTablesScriptModelMapper.BuildModel(SchemaUpdaterCache.AllTableModels));
            // For database Sales this gives TidyTables_Sales.sql.
            var tidyTableScriptFilename = "TidyTables_" + database.Name + ".sql";
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, tidyTableScriptFilename, tidyTablesScriptTemplate.TransformText());
            
            // Create Database version table script
            var createDatabaseVersionModelMapper = new CreateDatabaseVersionModelMapper();
            // The version model supplies its own file name and is also passed on to the schema
            // manager model.
            var createDatabaseVersionModel = createDatabaseVersionModelMapper.BuildModel(database);
            var createDatabaseVersionTemplate = new CreateDatabaseVersionScriptTemplate(createDatabaseVersionModel);
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SchemaUpdateScriptsProjectSubFolder, createDatabaseVersionModel.Filename, createDatabaseVersionTemplate.TransformText());

            // Update Database Schema Manager
            var updateDatabaseSchemaModelMapper = new UpdateDatabaseSchemaModelMapper();
            // Gathers every cached list for this database along with the renamed SQL script names
            // and the version model, which is why the cache may be reset only after this point.
            var updateDatabaseSchemaModel = updateDatabaseSchemaModelMapper.BuildModel(database, SchemaUpdaterCache.AllTableModels, allSqlScriptFilenamesWithDatabaseName, SchemaUpdaterCache.AllSeedingScripts, SchemaUpdaterCache.AllDemodataScripts, createDatabaseVersionModel, SchemaUpdaterCache.AllUserRoles, SchemaUpdaterCache.AllCreateViewScripts);
            // Filled in after building: the namespace plus file name of the tidy tables script
            // written above.
            updateDatabaseSchemaModel.TidyTablesScriptFilenameWithNamespace = database.SchemaUpdateScriptsProjectNamespace + "." + tidyTableScriptFilename;
            // Points at the RemoveAllViews.sql generated in PreProcessDatabase, through the views
            // namespace for this database name.
            updateDatabaseSchemaModel.TidyViewsScriptFilenameWithNamespace = SchemaUpdaterPaths.Namespaces.Views(database.Name) + ".RemoveAllViews.sql";


            var databaseSchemaManagerTemplate = new DatabaseSchemaManagerTemplate(updateDatabaseSchemaModel);
            // The manager class file is named from the model's ClassName, e.g. a class X becomes
            // X.cs.
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.DatabaseSchemaManagerProjectSubFolder, updateDatabaseSchemaModel.ClassName + ".cs", databaseSchemaManagerTemplate.TransformText());
            
            // Update User Roles Script
            var updateUserRolesScriptTemplate = new UpdateUserRolesScriptTemplate(updateDatabaseSchemaModel);
            // The user roles script and the function permissions script are both rendered from the
            // same manager model into the security folder.
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SecurityScriptsProjectSubFolder, updateDatabaseSchemaModel.SecurityUpdateUserRolesScriptName + ".sql", updateUserRolesScriptTemplate.TransformText());

            // Update Function Role Permissions Script
            var updateFunctionRolePermissionsScriptTemplate = new UpdateFunctionRolePermissionsTemplate(updateDatabaseSchemaModel);
            // This file name has no database part, unlike the tidy tables and SQL script names;
            // each database gets it inside its own security folder.
            GenerateProjectFile(GeneratedComponents.SchemaUpdater, database.SecurityScriptsProjectSubFolder, "UpdateRoleFunctionPermissions.sql", updateFunctionRolePermissionsScriptTemplate.TransformText());
            
            // Reset cache
            SchemaUpdaterCache.ResetDatabase();
        }

        /// <summary>
        /// Adds the assemblies holding these types as references of the generated project, using
        /// the file locations of the copies loaded by the running generator.
        /// </summary>
        protected override void AddProjectReferences()
        {
            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(SqlParameter).Assembly.Location);

            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(CodeGeneratorInterfaces.FeedbackDelegate).Assembly.Location);
            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(ProgressMessage).Assembly.Location);
            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(System.ComponentModel.Composition.ExportAttribute).Assembly.Location);
            // ZipArchive and ZipFile can come from different assemblies depending on the
            // framework, so each one is added.
            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(ZipArchive).Assembly.Location);
            AddProjectReference(GeneratedComponents.SchemaUpdater, typeof(ZipFile).Assembly.Location);
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Cache used by the SchemaUpdater.  
        /// Parsing all the metadata is expensive and time consuming
        /// </summary>
        private static class SchemaUpdaterCache
        {
            #region Public Methods

            /// <summary>
            /// Clears all cached state, the role lists included. ResetDatabase is the narrower form
            /// used around each database. The class is static, so every instance of this generator
            /// shares this state.
            /// </summary>
            public static void Reset()
            {
                AllUserRoles = new List<SqlUserRoleModel>();
                AllSqlServerUserRoles = new List<DDUserRoleModel>();
                ResetDatabase();
            }

            /// <summary>
            /// Clears only the per-database lists and the demo data flag, and keeps the role lists
            /// so ProcessUserRoles output carries over to later databases.
            /// </summary>
            public static void ResetDatabase()
            {
                AllSeedingScripts = new List<KeyValuePair<string, string>>();
                AllDemodataScripts = new List<KeyValuePair<string, string>>();
                AllTableModels = new List<UpdateTableSchemaModel>();
                AllCreateViewScripts = new List<KeyValuePair<string, string>>();
                // Cleared along with the lists; ProcessTable sets it again for each table it
                // seeds.
                CreateDemodata = false;
            }

            #endregion


            #region Accessors

            /// <summary>
            /// Mapped role models, read when building the schema manager model.
            /// </summary>
            public static List<SqlUserRoleModel> AllUserRoles { get; set; }
            /// <summary>
            /// Raw role models, read by the table permission and view mappers.
            /// </summary>
            public static List<DDUserRoleModel> AllSqlServerUserRoles { get; set; }
            /// <summary>
            /// Pairs of table name and namespaced seeding script name.
            /// </summary>
            public static List<KeyValuePair<String, String>> AllSeedingScripts { get; set; }
            /// <summary>
            /// Pairs of table name and namespaced demo data script name.
            /// </summary>
            public static List<KeyValuePair<String, String>> AllDemodataScripts { get; set; }
            /// <summary>
            /// One schema model per processed table, in the order ProcessTable was called.
            /// </summary>
            public static List<UpdateTableSchemaModel> AllTableModels { get; set; }
            /// <summary>
            /// Pairs of data query name and bare view script file name.
            /// </summary>
            public static List<KeyValuePair<String, String>> AllCreateViewScripts { get; set; }

            /// <summary>
            /// ProcessTable sets this for each table from that table's HasDemoData value.
            /// </summary>
            public static bool CreateDemodata { get; set; }

            #endregion
        }

        #endregion
    }
}
