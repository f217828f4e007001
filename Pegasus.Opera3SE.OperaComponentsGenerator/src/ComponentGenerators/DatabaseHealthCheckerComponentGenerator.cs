/*
 * Generates a database health checker project: a solution and project file, fixed support sources,
 * one checker source per database variant, and a main checker that ties the variants together.
 * StartGeneration writes the fixed files and resets a static cache. After that, for each database,
 * PreProcessDatabase clears the collected table models, ProcessTable adds one model per table, and
 * ProcessDatabase renders every variant from those models and records it. FinishGeneration renders
 * HealthChecker.cs from every variant recorded since the last reset, so these calls must follow
 * that order.
 */
using System.Collections.Generic;
using System.IO;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DatabaseHealthChecker;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.Properties;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    class DatabaseHealthCheckerComponentGenerator : CoreComponentGenerator
    {
        /// <summary>
        /// Kept so that StartGeneration can name the solution and project files after the
        /// configured source code path.
        /// </summary>
        private OperaComponentsGenerator.GenerateOutputSettings.GenerateOptions OutputOptions { get; set; }

        /// <summary>
        /// Static, so its state is shared by every instance of this generator and outlives any one
        /// of them.
        /// </summary>
        static class DatabaseHealthCheckerCache
        {
            /// <summary>
            /// Collects one entry per variant per processed database and is rendered only in
            /// FinishGeneration.
            /// </summary>
            public static DatabaseHealthCheckerMainHealthCheckerModel MainHealthCheckerModel { get; set; }
            public static List<DatabaseHealthCheckerTableModel> AllValidations { get; set; }

            /// <summary>
            /// Must run before PreProcessDatabase, because AllValidations stays null until this
            /// creates it and ResetForDatabase would then throw.
            /// </summary>
            public static void Reset()
            {
                MainHealthCheckerModel = new DatabaseHealthCheckerMainHealthCheckerModel();
                AllValidations = new List<DatabaseHealthCheckerTableModel>();
            }

            /// <summary>
            /// Only the table models are cleared, so variants recorded for earlier databases stay
            /// in the main model.
            /// </summary>
            public static void ResetForDatabase()
            {
                AllValidations.Clear();
            }
        }

        public DatabaseHealthCheckerComponentGenerator(GenerateOptions outputOptions)
        {
            ComponentName = "Database Health Checker";

            // Both outputs can be turned on together, giving two generators in AllGenerators; with
            // neither turned on, AllGenerators gets none from this constructor.
            if (outputOptions.DatabaseHealthChecker.DoGenerateSourceCode)
            {
                AllGenerators.Add(new SourceCodeGenerator(GeneratedComponents.DatabaseHealthChecker, outputOptions.DatabaseHealthChecker.GetProjectNameFromSolution(outputOptions.DatabaseHealthChecker.SourceCodePath)));
            }
            if (outputOptions.DatabaseHealthChecker.DoGenerateCompiledFiles)
            {
                AllGenerators.Add(new DllGenerator(GeneratedComponents.DatabaseHealthChecker, outputOptions.DatabaseHealthChecker.CompiledFilePath, "Pegasus.Opera3SE.DatabaseHealthChecker"));
            }

            OutputOptions = outputOptions;
        }

        public override void StartGeneration()
        {
            ReportFeedback("Creating database health checker");

            foreach (string folderPath in DatabaseHealthCheckerPaths.ProjectFolders.GetAll())
            {
                PreProcessFolder(GeneratedComponents.DatabaseHealthChecker, folderPath, false);
            }

            GenerateDatabaseHealthCheckerHeaderFiles();
            GenerateDatabaseHealthCheckerStaticFiles();

            // Runs after the fixed files are written, so each generation run starts with an empty
            // main model and an empty table list.
            DatabaseHealthCheckerCache.Reset();
        }

        private void GenerateDatabaseHealthCheckerHeaderFiles()
        {
            SolutionFileTemplate solutionFileTemplate = new SolutionFileTemplate();
            // The solution is written one folder up and named after the file part of
            // SourceCodePath, for example "Checker.sln".
            GenerateFile(GeneratedComponents.DatabaseHealthChecker, "..", Path.GetFileName(OutputOptions.DatabaseHealthChecker.SourceCodePath), solutionFileTemplate.TransformText(), false);
            ProjectFileTemplate projectFileTemplate = new ProjectFileTemplate();
            // The project file reuses that name with its extension replaced, so "Checker.sln"
            // becomes "Checker.csproj".
            GenerateFile(GeneratedComponents.DatabaseHealthChecker, "", Path.ChangeExtension(Path.GetFileName(OutputOptions.DatabaseHealthChecker.SourceCodePath), "csproj"), projectFileTemplate.TransformText(), false);
        }

        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            // Tables from the previous database would otherwise be added to this database's
            // variants.
            DatabaseHealthCheckerCache.ResetForDatabase();
        }

        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            DatabaseHealthCheckerTableModelMapper tableModelMapper = new DatabaseHealthCheckerTableModelMapper();
            // Models are appended in the order the tables arrive, and that is the order the
            // variant mapper receives them.
            DatabaseHealthCheckerCache.AllValidations.Add(tableModelMapper.BuildModel(tableDefinition));
        }

        private void GenerateDatabaseHealthCheckerStaticFiles()
        {
            // AssemblyInfo goes through GenerateFile like the solution and project files, while
            // the other sources use GenerateProjectFile.
            AssemblyInfoTemplate assemblyInfoTemplate = new AssemblyInfoTemplate();
            GenerateFile(GeneratedComponents.DatabaseHealthChecker, "Properties", "AssemblyInfo.cs", assemblyInfoTemplate.TransformText(), false);

            DatabaseConnectionTemplate databaseConnectionTemplate = new DatabaseConnectionTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "DatabaseConnectionDetails", "DatabaseConnection.cs", databaseConnectionTemplate.TransformText(), "", "");

            FoxproDatabaseConnectionTemplate foxproDatabaseConnectionTemplate = new FoxproDatabaseConnectionTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "DatabaseConnectionDetails", "FoxproDatabaseConnection.cs", foxproDatabaseConnectionTemplate.TransformText(), "", "");

            SqlServerDatabaseConnectionTemplate sqlServerDatabaseConnectionTemplate = new SqlServerDatabaseConnectionTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "DatabaseConnectionDetails", "SqlServerDatabaseConnection.cs", sqlServerDatabaseConnectionTemplate.TransformText(), "", "");

            HealthCheckerExtensionMethodsTemplate healthCheckerExtensionMethodsTemplate = new HealthCheckerExtensionMethodsTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "ExtensionMethods", "HealthCheckerExtensionMethods.cs", healthCheckerExtensionMethodsTemplate.TransformText(), "", "");

            HealthCheckerFeedbackTemplate healthCheckerFeedbackTemplate = new HealthCheckerFeedbackTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "Feedback", "HealthCheckerFeedback.cs", healthCheckerFeedbackTemplate.TransformText(), "", "");

            CoreHealthCheckerTemplate coreHealthCheckerTemplate = new CoreHealthCheckerTemplate();
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "HealthCheckers", "CoreHealthChecker.cs", coreHealthCheckerTemplate.TransformText(), "", "");
        }

        public override void ProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            DatabaseHealthCheckerVariantModelMapper variantModelMapper = new DatabaseHealthCheckerVariantModelMapper();

            // Each variant name gives one checker file, named by the variant's CheckerFilename,
            // and one entry in the main model, all built from the same table list.
            foreach (string variantName in DatabaseHealthCheckerPaths.DatabaseVariants.GetAllItems())
            {
                DatabaseHealthCheckerVariantModel variant = variantModelMapper.BuildModel(variantName, database, DatabaseHealthCheckerCache.AllValidations);

                VariantHealthCheckerTemplate variantHealthCheckerTemplate = new VariantHealthCheckerTemplate(variant);
                GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "HealthCheckers", variant.CheckerFilename, variantHealthCheckerTemplate.TransformText(), "", "");

                // Runs only after the variant's checker file has been rendered, so the main model
                // keeps each variant without its per-table list.
                variant.Tables = null;
                DatabaseHealthCheckerCache.MainHealthCheckerModel.VariantHealthCheckers.Add(variant);
            }
        }

        public override void FinishGeneration()
        {
            // Uses every variant added since the last Reset, which can span several databases.
            MainHealthCheckerTemplate mainHealthCheckerTemplate = new MainHealthCheckerTemplate(DatabaseHealthCheckerCache.MainHealthCheckerModel);
            GenerateProjectFile(GeneratedComponents.DatabaseHealthChecker, "", "HealthChecker.cs", mainHealthCheckerTemplate.TransformText(), "", "");
        }

        protected override void AddProjectReferences()
        {
            // References are taken from the loaded assemblies that hold the OLE DB and SQL Server
            // data reader types, so the generated connection code can use both providers.
            AddProjectReference(GeneratedComponents.DatabaseHealthChecker, typeof(System.Data.OleDb.OleDbDataReader).Assembly.Location);
            AddProjectReference(GeneratedComponents.DatabaseHealthChecker, typeof(System.Data.SqlClient.SqlDataReader).Assembly.Location);
            // The health checker interfaces and the progress message types the generated code uses.
            AddProjectReference(GeneratedComponents.DatabaseHealthChecker, typeof(IHealthChecker).Assembly.Location);
            AddProjectReference(GeneratedComponents.DatabaseHealthChecker, typeof(ProgressMessage).Assembly.Location);
            // Adds the assembly that holds ExportAttribute, from
            // System.ComponentModel.Composition.
            AddProjectReference(GeneratedComponents.DatabaseHealthChecker, typeof(System.ComponentModel.Composition.ExportAttribute).Assembly.Location);
        }
    }
}
