/*
 * Generates the Data Dictionary Assistant component by writing one class file for each
 * non-administrator user role, table, data query, table join and join field, then one class per
 * database, then a top-level assembly class. The callbacks share a private static cache with two
 * scopes: per-database lists are emptied around each database, while assembly-wide maps and
 * permission lists grow until FinishGeneration uses them and resets. User roles have to be
 * processed before tables and data queries, because permission models are built from the roles
 * already cached. Tables have to be processed before joins, because join models are built against
 * the current database's table map.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant.Databases;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant.Permissions;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant.Properties;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DataDictionaryAssistant.UserRoles;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    class DataDictionaryAssistantComponentGenerator : CoreComponentGenerator
    {
        #region Properties
        /// <summary>
        /// Kept so StartGeneration and the header-file step can check the Data Dictionary Assistant
        /// flags after construction.
        /// </summary>
        GenerateOutputSettings.GenerateOptions OutputOptions { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Registers up to two output generators from the options: a compiled DLL, a source-code
        /// project, both, or neither.
        /// </summary>
        public DataDictionaryAssistantComponentGenerator(GenerateOutputSettings.GenerateOptions outputOptions)
        {
            ComponentName = "Data Dictionary Assistant";
            if (outputOptions.DataDictionaryAssistant.DoGenerateCompiledFiles)
            {
                // The last argument is the assembly name that the compiled output is given.
                AllGenerators.Add(new DllGenerator(GeneratedComponents.DataDictionaryAssistant, outputOptions.DataDictionaryAssistant.CompiledFilePath, "Pegasus.Opera3SE.Data.DataDictionaryAssistant"));
            }

            if (outputOptions.DataDictionaryAssistant.DoGenerateSourceCode)
            {
                // The project name comes from the configured source code path, looked up through
                // its solution.
                AllGenerators.Add(new SourceCodeGenerator(GeneratedComponents.DataDictionaryAssistant, outputOptions.DataDictionaryAssistant.GetProjectNameFromSolution(outputOptions.DataDictionaryAssistant.SourceCodePath)));
            }

            OutputOptions = outputOptions;
        }
        #endregion

        #region Abstract Function Overrides
        /// <summary>
        /// The cache is static, so it is reset first to stop entries from an earlier run leaking
        /// into this one. When DoGenerate is false, the reset still happens but no folders or
        /// header files are produced.
        /// </summary>
        public override void StartGeneration()
        {
            DataDictionaryAssistantCache.Reset();

            if (OutputOptions.DataDictionaryAssistant.DoGenerate)
            {
                foreach (string projectFolder in DataDictionaryAssistantPaths.ProjectFolders.GetAllDatabaseIndependentFolders())
                {
                    PreProcessFolder(GeneratedComponents.DataDictionaryAssistant, projectFolder);
                }

                GenerateDataDictionaryAssistantHeaderFiles();
            }
        }

        /// <summary>
        /// Writes the fixed support files that do not depend on any database. The solution, project
        /// and AssemblyInfo files are written only for source-code output, and the remaining
        /// templates are always written as project files.
        /// </summary>
        private void GenerateDataDictionaryAssistantHeaderFiles()
        {
            if (OutputOptions.DataDictionaryAssistant.DoGenerateSourceCode)
            {
                var solutionFileTemplate = new SolutionFileTemplate();
                // The solution file goes one folder up (".."), named after the file name of the
                // source code path.
                GenerateFile(GeneratedComponents.DataDictionaryAssistant, "..", Path.GetFileName(OutputOptions.DataDictionaryAssistant.SourceCodePath), solutionFileTemplate.TransformText(), false);

                var projectFileTemplate = new ProjectFileTemplate();
                // The project file reuses that name with its extension swapped, so a path ending
                // in "Assistant.sln" gives "Assistant.csproj".
                GenerateFile(GeneratedComponents.DataDictionaryAssistant, "", Path.ChangeExtension(Path.GetFileName(OutputOptions.DataDictionaryAssistant.SourceCodePath), "csproj"), projectFileTemplate.TransformText(), false);

                var assemblyInfoTemplate = new AssemblyInfoTemplate();
                GenerateFile(GeneratedComponents.DataDictionaryAssistant, "Properties", "AssemblyInfo.cs", assemblyInfoTemplate.TransformText(), false);
            }
            
            var userRoleTablePermissionTemplate = new UserRoleTablePermissionTemplate();
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, "Permissions", "UserRoleTablePermission.cs", userRoleTablePermissionTemplate.TransformText());
            
            var userRoleDataQueryPermissionTemplate = new UserRoleDataQueryPermissionTemplate();
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, "Permissions", "UserRoleDataQueryPermission.cs", userRoleDataQueryPermissionTemplate.TransformText());
            
            var moduleDescriptionTemplate = new DataDictionaryModuleTemplate();
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, "Permissions", "DataDictionaryModule.cs", moduleDescriptionTemplate.TransformText());

            var fieldTemplate = new FieldTemplate();
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, @"Databases\Core", "DataDictionaryAssistantField.cs", fieldTemplate.TransformText());

            var fieldShortlistTemplate = new FieldShortlistValueTemplate();
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, @"Databases\Core", "DataDictionaryAssistentFieldShortlistValue.cs", fieldShortlistTemplate.TransformText());
        }

        /// <summary>
        /// Builds the assembly class from the assembly-wide collections: database classes, user
        /// role classes and both permission lists. The file is named after the model's ClassName
        /// and written at the project root. The cache is cleared afterwards so a later run starts
        /// empty.
        /// </summary>
        public override void FinishGeneration()
        {
            var modelMapper = new DataDictionaryAssistantModelMapper();
            var assemblyModel = modelMapper.BuildModel(DataDictionaryAssistantCache.DatabaseClasses, DataDictionaryAssistantCache.UserRoleClasses, DataDictionaryAssistantCache.UserRoleTablePermissions, DataDictionaryAssistantCache.UserRoleDataQueryPermissions);
           
            var template = new DataDictionaryAssistantTemplate(assemblyModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, "", assemblyModel.ClassName + ".cs", template.TransformText());

            DataDictionaryAssistantCache.Reset();
        }

        /// <summary>
        /// Skips roles whose IsAdministrator value is exactly "Yes". The comparison is ordinal, so
        /// "yes" does not count as administrator. Administrator roles therefore get no class and
        /// never reach AllUserRoles, which means the later table and data-query permission models
        /// leave them out.
        /// </summary>
        public override void ProcessUserRoles(List<DDUserRoleModel> userRoles)
        {
            var userRoleMapper = new DataDictionaryAssistantUserRoleModelMapper();

            foreach (var userRole in userRoles.Where(r => r[UserRoleElement.IsAdministrator].Value != "Yes"))
            {
                var userRoleModel = userRoleMapper.BuildModel(userRole);
                var userRoleTemplate = new UserRoleTemplate(userRoleModel);
                GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, "UserRoles", userRoleModel.ClassName + ".cs", userRoleTemplate.TransformText());
                // Dictionary.Add throws ArgumentException if two non-administrator roles share a
                // Name.
                DataDictionaryAssistantCache.UserRoleClasses.Add(userRoleModel.Name, userRoleModel.ClassName);
                DataDictionaryAssistantCache.AllUserRoles.Add(userRole);
            }
        }
        #endregion

        #region Virtual Function Overrides
        /// <summary>
        /// Preprocesses every folder of this database, then empties the table and join lists so
        /// that joins here resolve only against tables from this database.
        /// </summary>
        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            DataDictionaryAssistantPaths.ProjectFolders.GetAllDatabaseFolders(database.Name).ToList().ForEach(f => PreProcessFolder(GeneratedComponents.DataDictionaryAssistant, f));

            DataDictionaryAssistantCache.TableClasses.Clear();
            DataDictionaryAssistantCache.JoinClasses.Clear();
        }

        /// <summary>
        /// Runs after all of a database's tables, data queries and joins have been processed. It
        /// turns the per-database collections into one database class, which is written into that
        /// database's folder.
        /// </summary>
        public override void PostProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            var moduleModelMapper = new DataDictionaryAssistantDatabaseModelMapper();
            var moduleModel = moduleModelMapper.BuildModel(database.Name, DataDictionaryAssistantCache.TableClasses, DataDictionaryAssistantCache.DataQueryClasses, DataDictionaryAssistantCache.JoinClasses);
            var moduleTemplate = new DatabaseTemplate(moduleModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, DataDictionaryAssistantPaths.ProjectFolders.Database(database.Name), moduleModel.ClassName + ".cs", moduleTemplate.TransformText());
            // Records the database name against its class for FinishGeneration. A repeated
            // database name makes Add throw.
            DataDictionaryAssistantCache.DatabaseClasses.Add(database.Name, moduleModel.ClassName);
            // Clears the per-database collections so the next database starts empty.
            DataDictionaryAssistantCache.TableClasses.Clear();
            DataDictionaryAssistantCache.DataQueryClasses.Clear();
            DataDictionaryAssistantCache.JoinClasses.Clear();
        }

        /// <summary>
        /// Writes the table class into the Tables folder of the database named on the table model,
        /// not the database argument.
        /// </summary>
        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            var tableMapper = new DataDictionaryAssistantTableModelMapper();
            var tableModel = tableMapper.BuildModel(tableDefinition);

            var tableTemplate = new TableTemplate(tableModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, DataDictionaryAssistantPaths.ProjectFolders.Tables(tableModel.Database), tableModel.ClassName + ".cs", tableTemplate.TransformText());
            // Keyed by table name; ProcessTableJoin later looks tables up in this map. A second
            // table with the same name in one database makes Add throw.
            DataDictionaryAssistantCache.TableClasses.Add(tableModel.TableName, tableModel.ClassName);

            var userRoleTablePermissionModelMapper = new UserRoleTablePermissionModelMapper();
            // Produces one permission model per result from PermissionsHelper, using the cached
            // user roles, the table's explicit permissions and its DefaultPermissions value. If no
            // user roles are cached yet, the helper receives an empty list.
            foreach (var permissionModel in PermissionsHelper.GetAllModelPermissions(DataDictionaryAssistantCache.AllUserRoles, tableDefinition.Permissions, tableDefinition[TableElement.DefaultPermissions].Value))
            {
                DataDictionaryAssistantCache.UserRoleTablePermissions.Add(userRoleTablePermissionModelMapper.BuildModel(tableDefinition, permissionModel));
            }
        }

        /// <summary>
        /// Follows the same steps as ProcessTable, but the folder comes from the database argument
        /// and the class name goes into a list, so duplicate names are kept, not rejected.
        /// </summary>
        public override void ProcessDataQuery(MetadataDatabase database, DDDataQueryModel dataQuery)
        {
            var queryMapper = new DataDictionaryAssistantDataQueryModelMapper();
            var queryModel = queryMapper.BuildModel(dataQuery);

            var queryTemplate = new DataQueryTemplate(queryModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, DataDictionaryAssistantPaths.ProjectFolders.DataQueries(database.Name), queryModel.ClassName + ".cs", queryTemplate.TransformText());
            DataDictionaryAssistantCache.DataQueryClasses.Add(queryModel.ClassName);

            var userRoleDataQueryPermissionModelMapper = new UserRoleDataQueryPermissionModelMapper();
            foreach (var permissionModel in PermissionsHelper.GetAllModelPermissions(DataDictionaryAssistantCache.AllUserRoles, dataQuery.Permissions, dataQuery[DataQueryElement.DefaultPermissions].Value))
            {
                DataDictionaryAssistantCache.UserRoleDataQueryPermissions.Add(userRoleDataQueryPermissionModelMapper.BuildModel(dataQuery, permissionModel));
            }
        }

        /// <summary>
        /// Field classes are numbered from 1 in the order join.Fields yields them; a three-field
        /// join produces field numbers 1, 2 and 3. Each field class is written before the join
        /// class, which refers to them by name.
        /// </summary>
        public override void ProcessTableJoin(DDTableJoinModel join)
        {
            var fieldClasses = new List<string>();
            var fieldNumber = 0;
            foreach (var fieldJoin in join.Fields)
            {
                fieldNumber++;
                fieldClasses.Add(GenerateDataDictionaryAssistantJoinFieldDefinition(fieldJoin, fieldNumber));
            }

            var modelMapper = new DataDictionaryAssistantJoinModelMapper();
            // The mapper receives the current database's table map, so the tables this join names
            // should already have been processed for this database.
            var joinModel = modelMapper.BuildModel(join, DataDictionaryAssistantCache.TableClasses, fieldClasses);
            var template = new JoinTemplate(joinModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, DataDictionaryAssistantPaths.ProjectFolders.Joins(joinModel.Database), joinModel.ClassName + ".cs", template.TransformText());
            // Stored as (join class, primary table, foreign table) for the database class built in
            // PostProcessDatabase.
            DataDictionaryAssistantCache.JoinClasses.Add(new Tuple<string, string, string>(joinModel.ClassName, join[TableJoinElement.PrimaryTable].Value, join[TableJoinElement.ForeignTable].Value));
        }

        /// <summary>
        /// Writes one join-field class into that database's JoinFields folder and returns its class
        /// name, which the caller collects for the join model.
        /// </summary>
        private string GenerateDataDictionaryAssistantJoinFieldDefinition(DDFieldJoinModel fieldJoin, int fieldNumber)
        {
            var modelMapper = new DataDictionaryAssistantJoinFieldModelMapper();
            var joinFieldModel = modelMapper.BuildModel(fieldJoin, fieldNumber);

            var template = new JoinFieldTemplate(joinFieldModel);
            GenerateProjectFile(GeneratedComponents.DataDictionaryAssistant, DataDictionaryAssistantPaths.ProjectFolders.JoinFields(joinFieldModel.Database), joinFieldModel.ClassName + ".cs", template.TransformText());
            return joinFieldModel.ClassName;
        }

        /// <summary>
        /// Adds the assembly that defines IDataDictionaryJoinField and the assembly that defines
        /// the MEF ExportAttribute as references of the generated project.
        /// </summary>
        protected override void AddProjectReferences()
        {
            AddProjectReference(Constants.GeneratedComponents.DataDictionaryAssistant, typeof(IDataDictionaryJoinField).Assembly.Location, true, true);
            AddProjectReference(Constants.GeneratedComponents.DataDictionaryAssistant, typeof(ExportAttribute).Assembly.Location);
        }
        #endregion

        /// <summary>
        /// Static state shared across callbacks and across all instances of this generator.
        /// TableClasses, DataQueryClasses and JoinClasses are scoped to the current database; the
        /// rest accumulate over the whole assembly.
        /// </summary>
        private static class DataDictionaryAssistantCache
        {
            public static void Reset()
            {
                // Clears both scopes: first the per-database collections, then the assembly-wide
                // ones.
                TableClasses.Clear();
                DataQueryClasses.Clear();
                JoinClasses.Clear();

                DatabaseClasses.Clear();
                UserRoleClasses.Clear();
                AllUserRoles.Clear();
                UserRoleTablePermissions.Clear();
                UserRoleDataQueryPermissions.Clear();
            }

            /// <summary>
            /// Tables (Opera3Modules) in the current Database
            /// </summary>
            public static Dictionary<string, string> TableClasses { get; set; } = new Dictionary<string, string>();

            /// <summary>
            /// DataQueries in the current Database
            /// </summary>
            public static List<string> DataQueryClasses { get; set; } = new List<string>();

            /// <summary>
            /// TableJoins in the current Database
            /// </summary>
            public static List<Tuple<string, string, string>> JoinClasses { get; set; } = new List<Tuple<string, string, string>>();

            /// <summary>
            /// Database classes (Opera3Modules) in the Assembly
            /// </summary>
            public static Dictionary<string, string> DatabaseClasses { get; set; } = new Dictionary<string, string>();

            /// <summary>
            /// User Roles in the Assembly
            /// </summary>
            public static Dictionary<string, string> UserRoleClasses { get; set; } = new Dictionary<string, string>();

            /// <summary>
            /// All User Roles
            /// </summary>
            public static List<DDUserRoleModel> AllUserRoles { get; set; } = new List<DDUserRoleModel>();

            /// <summary>
            /// User Role Table Permissions
            /// </summary>
            public static List<UserRoleTablePermissionModel> UserRoleTablePermissions { get; set; } = new List<UserRoleTablePermissionModel>();

            /// <summary>
            /// User Role DataQuery Permissions
            /// </summary>
            public static List<UserRoleDataQueryPermissionModel> UserRoleDataQueryPermissions { get; set; } = new List<UserRoleDataQueryPermissionModel>();
        }
    }
}
