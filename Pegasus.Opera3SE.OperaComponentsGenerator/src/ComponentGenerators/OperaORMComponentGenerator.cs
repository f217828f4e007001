/*
 * Generates an Entity Framework ORM project from data-dictionary metadata, written as source code,
 * a compiled DLL or both, depending on the options. StartGeneration writes the fixed scaffolding:
 * solution, project, config and core classes. Then, for each database, PreProcessDatabase clears
 * the table cache, ProcessTable maps each table and writes its entity file, and ProcessDatabase
 * builds the context classes from the tables cached for that database. Table models and referenced
 * data helper names live in a static cache, so every instance of the class shares them.
 * AddProjectReferences reads the helper names to mark which helper components the ORM uses.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Entities.Core;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Entities.Database.Context;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Entities.Database.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Entities.Locking;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Properties;
using System.Collections.Generic;
using System.Linq;
using static Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    /// <summary>
    /// Creates the solution and project files ready prior to populating with the generated code
    /// </summary>
    internal class OperaORMComponentGenerator : CoreComponentGenerator
    {
        /// <summary>
        /// Static state shared by every instance of this class; it carries results from
        /// ProcessTable over to ProcessDatabase and AddProjectReferences.
        /// </summary>
        private static class OperaORMCache
        {
            /// <summary>
            /// Mapped models of the tables in the current database, filled only by ProcessTable for
            /// tables that mapped without errors.
            /// </summary>
            public static List<TableModel> TableModels { get; set; } = new List<TableModel>();

            /// <summary>
            /// Data helper names gathered from the tables' complex methods; it may hold duplicates,
            /// which is harmless because it is only queried with Contains.
            /// </summary>
            public static List<string> ReferencedDataHelperComponents { get; set; } = new List<string>();

            /// <summary>
            /// Clears both lists; it runs at the end of StartGeneration, so names left from an
            /// earlier run cannot mark helpers as referenced.
            /// </summary>
            public static void Reset()
            {
                ReferencedDataHelperComponents.Clear();

                ResetDatabase();
            }

            /// <summary>
            /// Clears only the table models, so that one database's context is not built from
            /// another database's tables, while helper names still build up across databases.
            /// </summary>
            public static void ResetDatabase()
            {
                TableModels.Clear();
            }
        }

        private GenerateOptions OutputOptions { get; set; }
        /// <summary>
        /// Registers one output generator for each enabled output type; if neither flag is set,
        /// AllGenerators gains nothing here and the later AllGenerators.ForEach calls do nothing.
        /// </summary>
        public OperaORMComponentGenerator(GenerateOptions outputOptions)
        {
            ComponentName = "Opera ORM";

            if (outputOptions.EntityFrameworkOrm.DoGenerateSourceCode)
            {
                // The project name is worked out from the solution path held in SourceCodePath.
                AllGenerators.Add(new SourceCodeGenerator(GeneratedComponents.EntityFrameworkORM, outputOptions.EntityFrameworkOrm.GetProjectNameFromSolution(outputOptions.EntityFrameworkOrm.SourceCodePath)));
            }

            if (outputOptions.EntityFrameworkOrm.DoGenerateCompiledFiles)
            {
                AllGenerators.Add(new DllGenerator(GeneratedComponents.EntityFrameworkORM, outputOptions.EntityFrameworkOrm.CompiledFilePath, "Pegasus.Opera3SE.Data.OperaORM"));
            }

            // Stored for later use by GenerateOperaORMHeaderFiles, which takes the solution and
            // project file names from SourceCodePath.
            OutputOptions = outputOptions;
        }

        public override void StartGeneration()
        {
            // Prepares every project folder before any file is written into it.
            foreach (string folderPath in Constants.OperaORMPaths.ProjectFolders.GetAll())
            {
                PreProcessFolder(GeneratedComponents.EntityFrameworkORM, folderPath, false);
            }

            GenerateOperaORMHeaderFiles();

            GenerateCoreContext();

            GenerateCoreTableModel();

            GenerateCoreLockingFunctionality();

            // Clears the static cache once the fixed files are written, so per-database processing
            // starts empty.
            OperaORMCache.Reset();
        }

        private void GenerateOperaORMHeaderFiles()
        {
            SolutionFileTemplate solutionTemplate = new SolutionFileTemplate();
            // The solution file goes one folder above the project folder and keeps the file name
            // of SourceCodePath, so a path ending in Orm.sln gives Orm.sln.
            GenerateFile(GeneratedComponents.EntityFrameworkORM, "..", System.IO.Path.GetFileName(OutputOptions.EntityFrameworkOrm.SourceCodePath), solutionTemplate.TransformText());

            ProjectFileTemplate projectFileTemplate = new ProjectFileTemplate();
            // ChangeExtension adds the dot itself, so Orm.sln becomes Orm.csproj, placed in the
            // project root.
            GenerateFile(GeneratedComponents.EntityFrameworkORM, "", System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(OutputOptions.EntityFrameworkOrm.SourceCodePath), "csproj"), projectFileTemplate.TransformText());

            AppConfigTemplate appConfigTemplate = new AppConfigTemplate();
            GenerateFile(GeneratedComponents.EntityFrameworkORM, "", "App.config", appConfigTemplate.TransformText());

            PackagesConfigTemplate packagesTemplate = new PackagesConfigTemplate();
            GenerateFile(GeneratedComponents.EntityFrameworkORM, "", "packages.config", packagesTemplate.TransformText());

            AssemblyInfoTemplate assemblyInfo = new AssemblyInfoTemplate();
            GenerateFile(GeneratedComponents.EntityFrameworkORM, "Properties", "AssemblyInfo.cs", assemblyInfo.TransformText());
        }

        private void GenerateCoreContext()
        {
            // The Entities\Core folder is prepared on each generator before the core files below
            // are written into it.
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", false));

            CoreContextTemplate dbContextTemplate = new CoreContextTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "CoreContextClass.cs", dbContextTemplate.TransformText());

            ContextExceptionTemplate dbContextException = new ContextExceptionTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "DatabaseContextException.cs", dbContextException.TransformText());

            TableLockingModeClassTemplate tableLockingEnum = new TableLockingModeClassTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "TableLockingMode.cs", tableLockingEnum.TransformText());

            CoreExtensionMethodsTemplate coreExtensionMethods = new CoreExtensionMethodsTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "CoreExtensionMethods.cs", coreExtensionMethods.TransformText());

            OperaRegularExpressionAttributeTemplate operaRegularExpressionAttribute = new OperaRegularExpressionAttributeTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "OperaRegularExpressionAttribute.cs", operaRegularExpressionAttribute.TransformText());

            OperaRequiredAttributeTemplate operaRequiredAttribute = new OperaRequiredAttributeTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "OperaRequiredAttribute.cs", operaRequiredAttribute.TransformText());
        }

        private void GenerateCoreLockingFunctionality()
        {
            // Prepares Entities\Locking on each generator in the same way as GenerateCoreContext
            // does for Entities\Core.
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.EntityFrameworkORM, @"Entities\Locking", false));

            OperaLockingApiTemplate lockingTemplate = new OperaLockingApiTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Locking", "OperaLockingApi.cs", lockingTemplate.TransformText());

            OperaLockingApiInterfaceTemplate lockingInterface = new OperaLockingApiInterfaceTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Locking", "IOperaLockingApi.cs", lockingInterface.TransformText());

            OperaLockingResultModel lockingResult = new OperaLockingResultModel();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Locking", "OperaLockingResultModel.cs", lockingResult.TransformText());
        }

        /// <summary>
        /// Adds a reference to every known data helper component, not only to those in use; the
        /// fourth argument is true only when the helper's Filename matches exactly a name that
        /// ProcessTable recorded.
        /// </summary>
        private void GenerateDataHelperComponentReferences()
        {
            ReportFeedback("Adding helper component references");

            foreach (DataHelperComponentHelper dataHelperComponent in DataDictHelper.AllDataHelpers.Values)
            {
                AddProjectReference(GeneratedComponents.EntityFrameworkORM, dataHelperComponent.FilenameWithPath, true, OperaORMCache.ReferencedDataHelperComponents.Contains(dataHelperComponent.Filename), true);
            }
        }

        /// <summary>
        /// Must run before the tables of a database are processed, because it clears the table
        /// models that ProcessDatabase uses.
        /// </summary>
        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.EntityFrameworkORM, database.ModelsProjectSubFolder, false));

            OperaORMCache.ResetDatabase();
        }

        private void GenerateCoreTableModel()
        {
            CoreEntityModelTemplate entityModelTemplate = new CoreEntityModelTemplate();
            GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, @"Entities\Core", "CoreModelClass.cs", entityModelTemplate.TransformText());
        }

        /// <summary>
        /// Maps one table definition to a TableModel and writes its generated files; a table whose
        /// mapping reports any error is skipped entirely.
        /// </summary>
        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            TableModelMapper mapper = new TableModelMapper();
            TableModel tableModel = mapper.BuildModel(tableDefinition, database, tableDefinition.ParentDatabase);

            // Feedback is reported whether or not the mapping succeeded, so errors are still shown
            // for skipped tables.
            ReportMapperFeedback(mapper);

            if (mapper.Errors.Count == 0)
            {
                // Only tables that map cleanly are cached, so a table that failed is also left out
                // of the database context built later.
                OperaORMCache.TableModels.Add(tableModel);

                EntityModelTemplate dbEntityTemplate = new EntityModelTemplate(tableModel);
                GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, database.ModelsProjectSubFolder, tableModel.AutogeneratedFilename, dbEntityTemplate.TransformText());

                // The extension methods class is written only when at least one field's
                // navigational property needs it.
                if (tableModel.Fields.Any(f => f.NavigationalPropertyRequiresExtensionMethodInclude))
                {
                    EntityModelExtensionMethodsTemplate extensionMethodsTemplate = new EntityModelExtensionMethodsTemplate(tableModel);
                    GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, database.ModelsProjectSubFolder, tableModel.ExtensionMethodsClassName + ".cs", extensionMethodsTemplate.TransformText());
                }

                // Records the data helper named by every complex method of every field, using the
                // raw table definition rather than the mapped model.
                tableDefinition.Fields.SelectMany(f => f.ComplexValues).SelectMany(c => c.ComplexMethods).Select(m => m[ComplexMethodElement.DataHelperComponent].Value)
                                      .ToList()
                                      .ForEach(d => OperaORMCache.ReferencedDataHelperComponents.Add(d));
            }
        }

        /// <summary>
        /// Builds the database context from the table models cached since the last
        /// PreProcessDatabase call, together with the database's table joins and linked databases.
        /// </summary>
        public override void ProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            AllGenerators.ForEach(g => g.PreProcessFolder(GeneratedComponents.EntityFrameworkORM, database.ContextProjectSubfolder, false));

            ContextModelMapper mapper = new ContextModelMapper();
            ContextModel contextModel = mapper.BuildModel(OperaORMCache.TableModels, databaseModel.TableJoins, databaseModel.LinkedDatabases, database);

            ReportMapperFeedback(mapper);

            // On a mapping error none of the three context files is written, but the entity files
            // already written for the tables stay in place.
            if (mapper.Errors.Count == 0)
            {
                DatabaseTableEnumTemplate tableEnumTemplate = new DatabaseTableEnumTemplate(contextModel);
                GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, database.ContextProjectSubfolder, contextModel.TableEnumFilename, tableEnumTemplate.TransformText());

                DBContextTemplate dbContextTemplate = new DBContextTemplate(contextModel);
                GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, database.ContextProjectSubfolder, contextModel.AutogeneratedFilename, dbContextTemplate.TransformText());

                DatabaseCommandInterceptorTemplate databaseCommandInterceptor = new DatabaseCommandInterceptorTemplate(contextModel);
                GenerateProjectFile(GeneratedComponents.EntityFrameworkORM, database.ContextProjectSubfolder, contextModel.InterceptorFilename, databaseCommandInterceptor.TransformText());
            }
        }

        protected override void AddProjectReferences()
        {
            // Each reference points to the assembly that holds the named type, as loaded in this
            // generator process.
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(System.Data.Entity.DbContext).Assembly.Location, true);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(System.Data.SqlClient.SqlParameter).Assembly.Location);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(System.ComponentModel.DataAnnotations.DisplayAttribute).Assembly.Location);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(Pegasus.Opera3SE.IMS.Messages.ProgressMessage).Assembly.Location, true);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(Pegasus.Opera3SE.Commands.ICoreObjects).Assembly.Location, true);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(System.ComponentModel.Composition.ExportAttribute).Assembly.Location);
            AddProjectReference(GeneratedComponents.EntityFrameworkORM, typeof(DelegateDecompiler.ComputedAttribute).Assembly.Location, true);

            // Data helper references come last, and their in-use flag reflects only the helper
            // names ProcessTable recorded before this call.
            GenerateDataHelperComponentReferences();
        }
    }
}
