/*
 * Generates the ZalreZa reporting project from data dictionary metadata as template-built C#
 * files, and can also compile it to a DLL. StartGeneration resets a static cache that the other
 * methods share. PreProcessDatabase then clears the per-database part of that cache and builds the
 * database model. ProcessTable writes each table's model and controller files and records the
 * table in the cache. PostProcessDatabase writes context files from what the cache has gathered,
 * so a database's table calls must fall between its pre- and post-processing.
 * AddNetCoreDefaultReferences collects the framework, ASP.NET Core and extra assemblies the
 * generated code compiles against.
 */
using Microsoft.CodeAnalysis;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Context;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Controllers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.Security;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators;

/// <summary>
/// Generator for all ZalreZa, this handles the source code generation and the DLL generation.
/// The SourceCode is for the Visual Studio project allowing developers to code reporting solutions against it.
/// The DLL's are compiled versions of the Visual Studio project. These are designed to be used by the DataDictionaryHelper to create the full structure.
/// </summary>
internal class ZalreZaGenerator : CoreComponentGenerator
{
    /// <summary>
    /// Static state shared by the per-database and per-table passes. Because it is static, all
    /// instances of this generator share it, and it keeps its contents between calls until it is
    /// reset.
    /// </summary>
    private static class ReportingServiceCache
    {
        /// <summary>
        /// Full reset, used at the start of a generation run: clears the root model that spans
        /// databases and the per-database data.
        /// </summary>
        public static void Reset()
        {
            RootModel.Reset();
            ResetDatabase();
        }

        /// <summary>
        /// Clears only the per-database data: a fresh database model and an empty table list.
        /// RootModel is left alone, so it keeps growing across databases in one run.
        /// </summary>
        public static void ResetDatabase()
        {
            DatabaseModel = new ReportingServiceDatabaseModel();
            TablesList = [];
        }

        public static ReportingServiceDatabaseModel DatabaseModel { get; private set; } = new();
        public static ReportingServiceModel RootModel { get; set; } = new();
        public static List<string> TablesList { get; private set; } = [];
    }

    public HashSet<PortableExecutableReference> References { get; set; } = [];

    private GenerateOptions OutputOptions { get; set; }

    /// <summary>
    /// Registers zero, one or two output generators from the options: the source code generator
    /// when source output is on, and the DLL generator when compiled output is on.
    /// </summary>
    public ZalreZaGenerator(GenerateOptions outputOptions)
    {
        OutputOptions = outputOptions;
        ComponentName = "Pegasus Reporting Service";

        if (outputOptions.ZalreZa.DoGenerateSourceCode)
        {
            // The project name passed here is derived from the solution path in the options.
            AllGenerators.Add(new SourceCodeGenerator(GeneratedComponents.ZalreZa,
                                                      outputOptions.ZalreZa.GetProjectNameFromSolution(
                                                          outputOptions.ZalreZa.SourceCodePath)));
        }

        if (outputOptions.ZalreZa.DoGenerateCompiledFiles)
        {
            AllGenerators.Add(new DllGenerator(GeneratedComponents.ZalreZa,
                                               outputOptions.ZalreZa.CompiledFilePath, "ZalreZa"));
        }
    }

    public override void StartGeneration()
    {
        // Both the root model and the per-database data must be empty before any database is
        // processed, or models from an earlier run would leak in.
        ReportingServiceCache.Reset();

        foreach (var path in BuiltComponentPaths.ProjectFolders.GetAll())
        {
            PreProcessFolder(GeneratedComponents.ZalreZa, path);
        }

        // Header files do not depend on any database, so they are written once per run, after the
        // project folders are prepared.
        GenerateZalreZaHeaderFiles();
    }

    private void GenerateZalreZaHeaderFiles()
    {
        // The solution and project file names come from the source path without its extension, so
        // a path ending in Reports.sln gives Reports.sln and Reports.csproj.
        var projectName = Path.GetFileNameWithoutExtension(OutputOptions.ZalreZa.SourceCodePath);

        // Written with the folder "..", one level above the project folder, while the .csproj uses
        // "" and sits in the project folder itself.
        GenerateFile(GeneratedComponents.ZalreZa, "..", $"{projectName}.sln", new SolutionFileTemplate().TransformText());

        GenerateFile(GeneratedComponents.ZalreZa, "", $"{projectName}.csproj", new ProjectFileTemplate().TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa, "Helpers", "RegExExtensionMethods.cs",
            new RegExExtensionMethodsTemplate().TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa, "Helpers", "OperaServiceHelper.cs",
            new OperaServiceHelperTemplate().TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa, "Helpers", "EFInterceptor.cs",
            new EFInterceptorTemplate().TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa, "Helpers", "CustomEnableQuery.cs",
            new CustomEnableQueryTemplate().TransformText());
    }

    /// <summary>
    /// Outer loop to cover each DB
    /// </summary>
    public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
    {
        // Prepares the folders that depend on this database's name before any file is generated
        // into them.
        BuiltComponentPaths.ProjectFolders.GetAllDatabaseDependentPaths(database.Name).ToList()
                           .ForEach(f => { PreProcessFolder(GeneratedComponents.ZalreZa, f); });

        // Clears the table list and database model left over from the previous database, so tables
        // from one database do not appear in another's context files.
        ReportingServiceCache.ResetDatabase();

        var databaseMapper = new ReportingServiceDatabaseModelMapper();
        databaseMapper.BuildModel(database, ReportingServiceCache.DatabaseModel);

        var serviceMapper = new ReportingServiceModelMapper();
        // Builds from the freshly mapped database model into the shared root model, which
        // PostProcessDatabase later checks to decide on the multi-database helper.
        serviceMapper.BuildModel(ReportingServiceCache.DatabaseModel, ReportingServiceCache.RootModel);
    }

    /// <summary>
    /// Mid loop to cover each Table - this is the main creation loop to create the table model etc
    /// </summary>
    public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
    {
        var databaseName = tableDefinition.ParentDatabase[DatabaseElement.Name].Value;

        var tableMapper = new ReportingServiceTableModelMapper();
        var tableModel = tableMapper.BuildModel(tableDefinition);

        // The table name is recorded before any filtering, so every processed table appears in the
        // tables list file, whether or not it gets a controller.
        ReportingServiceCache.TablesList.Add(tableModel.TableName);
        // MandatoryIncludes is a '|' separated list of table names. For "A|B", the DbSetName of
        // each table model in the cache named A and then B is appended through WithSuffix(",").
        // Names with no matching table model at this point add nothing.
        if (!string.IsNullOrEmpty(tableModel.MandatoryIncludes))
        {
            var mandatoryIncludes = tableModel.MandatoryIncludes.ToString().Split('|').ToList();
            foreach (var mandatoryInclude in mandatoryIncludes)
            {
                foreach (var includeRr in ReportingServiceCache.DatabaseModel.TableModels.Where(f => f.TableName == mandatoryInclude.ToString()))
                {
                    tableModel.MandatoryIncludeTableNames += includeRr.DbSetName.WithSuffix(",");
                }
            }
        }

        // Main gen loop
        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataModels(databaseName),
            $"{tableModel.EntityClassName}.cs", new ODataModelTemplate(tableModel, ReportingServiceCache.DatabaseModel).TransformText());

        // A controller is generated only when the table has at least one permission of type
        // "Visible" and its exposure flag is exactly "Yes". Other tables still get a model file,
        // but no controller.
        if (tableDefinition.Permissions.Count(p => p[PermissionElement.PermissionType].Value == "Visible") > 0 && tableDefinition[TableElement.IsExposedViaReportingService].Value == "Yes")
        {
            GenerateProjectFile(GeneratedComponents.ZalreZa,
                BuiltComponentPaths.ProjectFolders.ODataControllers(databaseName),
                $"{tableModel.ODataControllerName}.cs", new ODataControllerTemplate(ReportingServiceCache.DatabaseModel, tableModel).TransformText());
        }

        // The table definition and then the built table model are both fed into the shared
        // database model, with the mapper's feedback reported after each step. This happens before
        // the Minimal branch below renames the model and cuts down its fields.
        var databaseMapper = new ReportingServiceDatabaseModelMapper();
        databaseMapper.BuildModel(tableDefinition, ReportingServiceCache.DatabaseModel);
        ReportMapperFeedback(databaseMapper);
        databaseMapper.BuildModel(tableModel, ReportingServiceCache.DatabaseModel);
        ReportMapperFeedback(databaseMapper);

        // Minimal is a '|' separated list of field names used to emit a second, reduced entity
        // class. For "Id|Name" on a Customer model, the fields named Id and then Name are kept in
        // that order. Unknown names are dropped, and the class becomes CustomerMinimal.
        if (!string.IsNullOrEmpty(tableModel.Minimal))
        {
            var minimalFields = new List<ReportingServiceFieldModel>();

            var minActions = tableModel.Minimal.ToString().Split('|').ToList();
            foreach (var action in minActions)
            {
                foreach (var actionRr in tableModel.Fields.Where(f => f.FieldName == action.ToString()))
                {
                    minimalFields.Add(actionRr);
                }
            }

            // This changes the table model itself, so any later use of this object sees the
            // Minimal name and the reduced field list.
            tableModel.EntityClassName += "Minimal";
            tableModel.Fields = minimalFields;

            // Main gen loop
            GenerateProjectFile(GeneratedComponents.ZalreZa,
                BuiltComponentPaths.ProjectFolders.ODataModels(databaseName),
                $"{tableModel.EntityClassName}.cs", new ODataModelTemplate(tableModel, ReportingServiceCache.DatabaseModel).TransformText());
        }
    }

    /// <summary>
    /// closing loop to wrap up the end of a DB - this handles the Reporting Service Context etc
    /// </summary>
    public override void PostProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
    {
        // Runs after every table of the database has been processed, so these templates see the
        // complete database model and table list built up in the cache.
        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataContext(database.Name),
            $"{ReportingServiceCache.DatabaseModel.ContextCommandListenerClassName}.cs",
            new ContextCommandListenerTemplate(ReportingServiceCache.DatabaseModel).TransformText());

        // MULTI-Database Solution Context
        if (ReportingServiceCache.RootModel.Databases.Count > 1)
        {
            // RootModel is only reset at the start of a run, so once a second database has been
            // added, this file is generated again at the end of each later database from a larger
            // root model.
            GenerateProjectFile(GeneratedComponents.ZalreZa, @"Helpers",
                "ZenraLin.cs",
                new ZenraLinTemplate(ReportingServiceCache.RootModel).TransformText());
        }

        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataContext(database.Name),
            $"{ReportingServiceCache.DatabaseModel.ContextClassName}.cs", new ODataContextTemplate(ReportingServiceCache.DatabaseModel).TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataContext(database.Name),
            $"{BuiltComponentPaths.ClassNames.BuildEdmClassName(database.Name)}.cs",
            new BuiltEdmModelTemplate(ReportingServiceCache.DatabaseModel).TransformText());

        // Writes the list of table names gathered by ProcessTable for this database only, because
        // PreProcessDatabase clears the list for each database.
        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataModels(database.Name),
            $"{database.Name}TablesList.cs",
            new OperaTablesTemplate(ReportingServiceCache.TablesList, database.Name).TransformText());

        GenerateProjectFile(GeneratedComponents.ZalreZa,
            BuiltComponentPaths.ProjectFolders.ODataContext(database.Name),
            $"{BuiltComponentPaths.ClassNames.BuildEFInterceptorClassName(database.Name)}.cs",
            new EFMinimalInterceptorTemplate(ReportingServiceCache.DatabaseModel).TransformText());
    }

    /// <summary>
    /// Add the various References that the C# will need to compile
    /// </summary>
    protected override void AddProjectReferences()
    {
        AddNetCoreDefaultReferences();
    }

    /// <summary>
    /// Reference paths are built by joining a folder path and a file name, so each folder helper
    /// returns a path that already ends in a separator.
    /// </summary>
    public void AddNetCoreDefaultReferences()
    {
        var baseDir = DetermineNetCoreReferencesDirectory();

        string[] coreDlls =
        [
            "mscorlib.dll",
            "System.Runtime.dll",
            "netstandard.dll",
            "System.Net.Primitives.dll",
            "System.Reflection.dll",
            "System.Collections.Concurrent.dll",
            "System.Collections.dll",
            "System.Collections.NonGeneric.dll",
            "Microsoft.CSharp.dll",
            "System.ComponentModel.dll",
            "System.ComponentModel.Annotations.dll",
            "System.ComponentModel.Primitives.dll",
            "System.ComponentModel.TypeConverter.dll",
            "System.Data.Common.dll",
            "System.Diagnostics.DiagnosticSource.dll",
            "System.Linq.dll",
            "System.Linq.Expressions.dll",
            "System.Runtime.InteropServices.dll",
            "System.Security.Claims.dll",
            "System.Text.RegularExpressions.dll",
            "System.Text.Json.dll"
        ];
        // Each framework assembly is taken from the reference pack folder chosen by
        // DetermineNetCoreReferencesDirectory.
        foreach (var dll in coreDlls)
        {
            AddProjectReference(GeneratedComponents.ZalreZa, baseDir + dll);
        }

        var baseAspNetDir = DetermineAspNetCoreReferencesDirectory();

        string[] aspNetDlls =
        [
            "Microsoft.AspNetCore.Authorization.dll",
            "Microsoft.AspNetCore.Mvc.Abstractions.dll",
            "Microsoft.AspNetCore.Mvc.Core.dll",
            "Microsoft.AspNetCore.Http.Abstractions.dll",
            "Microsoft.AspNetCore.Http.Features.dll",
            "Microsoft.Extensions.Primitives.dll",
            "Microsoft.Extensions.Options.dll",
        ];

        foreach (var dll in aspNetDlls)
        {
            AddProjectReference(GeneratedComponents.ZalreZa, baseAspNetDir + dll);
        }

        // Misc References
        var miscFiles = Directory.GetFiles(DetermineMiscReferencesDirectory());
        // Every file in the configured folder is added as a reference, whatever its extension.
        // Subfolders are not searched.
        foreach (var dll in miscFiles)
        {
            AddProjectReference(GeneratedComponents.ZalreZa, dll);
        }
    }

    private string DetermineMiscReferencesDirectory()
    {
        return OutputOptions.ZalreZa.MiscReferenceFilesFolder;
    }

    private string DetermineNetCoreReferencesDirectory()
    {
        const string baseDir = @"C:\Program Files\dotnet\packs\Microsoft.NETCore.App.Ref";

        if (Directory.Exists(baseDir))
        {
            // Of the installed reference pack versions matching 8.*, the greatest folder name by
            // string comparison is used, and the net8.0 ref folder below it is returned.
            return Directory.GetDirectories(baseDir, "8.*").Max() + @"\ref\net8.0\";
        }

        return null;
    }

    private string DetermineAspNetCoreReferencesDirectory()
    {
        const string baseDir = @"C:\Program Files\dotnet\packs\Microsoft.AspNetCore.App.Ref";

        if (Directory.Exists(baseDir))
        {
            // The same version choice as for the core pack, applied to the ASP.NET Core reference
            // packs.
            return Directory.GetDirectories(baseDir, "8.*").Max() + @"\ref\net8.0\";
        }

        return null;
    }
}
