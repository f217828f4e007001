/*
 * Keeps a static registry of metadata project folders: a set of ordered base projects plus one
 * live project. It merges their table definitions, SQL scripts and helper DLLs into single lists.
 * AddMetadataProject and SetLiveMetadataProject both create the folders on disk and record them.
 * Every merge reads AllMetadataProjects in ascending Order and then the live project last, so
 * later sources fill in or replace earlier ones. Most queries read LiveMetadataProject without a
 * null check, so it must be set first. A fixed list of two database definitions and wrappers for
 * loading and validating models complete the class.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System.Data;
using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.DataDictionaryHelper
{
    public static class DataDictHelper
    {
        /// <summary>
        /// Set by SetLiveMetadataProject and reset to null by ClearAllDataDictionaries; the folder
        /// queries below dereference it directly.
        /// </summary>
        public static MetadataFolders LiveMetadataProject { get;  set; }

        /// <summary>
        /// Registration entry for one base project; Order is used only as the sort key in
        /// AllMetadataProjects.
        /// </summary>
        private class DataDictionary
        {
            public int Order { get; set; }
            public MetadataFolders Path { get; set; }
            public string Name { get; set; }
            public bool IsSealedMetadata { get; set; }
        }
        /// <summary>
        /// Kept in insertion order; the sorted view is rebuilt on every read of
        /// AllMetadataProjects.
        /// </summary>
        private static List<DataDictionary> MetadataProjects { get; set; } = new List<DataDictionary>();

        #region Live
        public static void SetLiveMetadataProject(string rootFolder, string name = "", bool isSealed = true, bool isEditable = true)
        {
            LiveMetadataProject = new MetadataFolders(rootFolder, name, isSealed, isEditable);
            LiveMetadataProject.CreateMetadataFolders();
            // Done after the folders exist so that the base projects' sealed flags reflect the
            // newly set live project.
            RefreshSealedProjectStatus();
        }
        #endregion

        #region Metadata projects

        public static void ClearAllDataDictionaries()
        {
            MetadataProjects.Clear();
            // After this, every query that reads LiveMetadataProject fails until a new live
            // project is set.
            LiveMetadataProject = null;
        }

        public static void AddMetadataProject(string path, int order, string name = "", bool isSealedMetadata = true)
        {
            MetadataFolders folders = new MetadataFolders(path, name, isSealedMetadata, true);
            folders.CreateMetadataFolders();
            MetadataProjects.Add(new DataDictionary() { Order = order, Path = folders, Name = name, IsSealedMetadata = isSealedMetadata});
            // The check is needed because RefreshSealedProjectStatus writes to LiveMetadataProject
            // first; base projects can be added before the live one, which then refreshes on its
            // own.
            if (LiveMetadataProject != null) RefreshSealedProjectStatus();
        }

        /// <summary>
        /// Walks from the highest Order down, and once any project is sealed, that project and all
        /// lower-ordered ones are flagged. Example: orders 1, 2, 3 with only 2 sealed gives 3
        /// false, 2 true, 1 true; the live project is always false.
        /// </summary>
        private static void RefreshSealedProjectStatus()
        {
            LiveMetadataProject.IsSealedMetadataFromLiveProject = false;
            var sealedMetadataFound = false;
            // Each access of AllMetadataProjects re-sorts and builds a new list, including the
            // per-iteration indexer reads.
            for (var i = AllMetadataProjects.Count - 1; i >= 0; i--)
            {
                var ee = AllMetadataProjects[i];
                sealedMetadataFound = sealedMetadataFound || ee.IsSealedMetadataProject;
                ee.IsSealedMetadataFromLiveProject = sealedMetadataFound;
            }
        }

        #endregion

        /// <summary>
        /// All added MetadataFolders, ordered by their order. The live project is not included
        /// </summary>
        public static List<MetadataFolders> AllMetadataProjects => MetadataProjects.OrderBy(d => d.Order).Select(d => d.Path).ToList();

        public static ReadOnlyCollection<string> AllComponentHelperFolders
        {
            get
            {
                var dlls = new List<string>();
                // Only DataHelpers folders that exist are kept, in ascending Order, with the live
                // project's folder appended last.
                dlls = AllMetadataProjects.Where(e => Directory.Exists(e.DataHelpers)).Select(e => e.DataHelpers).ToList();
                if (Directory.Exists(LiveMetadataProject.DataHelpers))
                    dlls.Add(LiveMetadataProject.DataHelpers);

                return dlls.AsReadOnly();
            }
        }

        /// <summary>
        /// Keyed by DataHelperComponentHelper.Filename. A DLL with the same key in a later folder
        /// replaces the earlier entry, so the live project's copy wins.
        /// </summary>
        public static Dictionary<string, DataHelperComponentHelper> AllDataHelpers
        {
            get
            {
                var result = new Dictionary<string, DataHelperComponentHelper>();

                foreach (var sourceFolder in AllComponentHelperFolders)
                {
                    foreach (var file in Directory.GetFiles(sourceFolder, "*.dll"))
                    {
                        var dataHelperComponent = new DataHelperComponentHelper(file);
                        // Removing before Add avoids the exception Dictionary.Add throws on a
                        // duplicate key.
                        if (result.ContainsKey(dataHelperComponent.Filename))
                            result.Remove(dataHelperComponent.Filename);
                        
                        result.Add(dataHelperComponent.Filename, dataHelperComponent);
                    }
                }
                return result;
            }
        }


        #region Data Dictionary File list

        /// <summary>
        /// Returns table names as XML file names without extension, in first-seen order. A name
        /// already listed is skipped by a case-sensitive Contains check.
        /// </summary>
        public static ReadOnlyCollection<string> GetTableList(string database)
        {
            var tableList = new List<string>();

            AllMetadataProjects.ForEach(f =>
            {
                CompleteFileList(f.Tables[database], tableList);
            });
            // Indexing Tables by database is done for every project, so the database name must be
            // valid for each of them.
            CompleteFileList(LiveMetadataProject.Tables[database], tableList);
            return tableList.AsReadOnly();
        }

        private static void CompleteFileList(string sourceDataDictionary, List<string> tableList)
        {
            // A missing folder contributes nothing instead of throwing.
            if (Directory.Exists(sourceDataDictionary))
            {
                var files = Directory.GetFiles(sourceDataDictionary, "*.xml");
                foreach (var file in files)
                {
                    var fn = Path.GetFileNameWithoutExtension(file);
                    if (!tableList.Contains(fn))
                        tableList.Add(fn);
                }

            }
        }

        #endregion


        #region SqlScripts File list

        public static ReadOnlyCollection<DDSqlScriptModel> GetSqlScriptsList(string database, DDDatabaseModel parentDatabase = null)
        {
            var sqlScriptList = new List<DDSqlScriptModel>();

            AllMetadataProjects.ForEach(f =>
            {
                CompleteSqlScriptList(f.SqlScripts[database], sqlScriptList, database, false, parentDatabase);
            });
            CompleteSqlScriptList(LiveMetadataProject.SqlScripts[database], sqlScriptList, database, true, parentDatabase);

            // Final order is by script name, regardless of which project supplied each script.
            return sqlScriptList.OrderBy(s => s[SqlScriptElement.Name].Value).ToList().AsReadOnly();
        }

        /// <summary>
        /// Unlike CompleteFileList there is no existence check, so a missing folder makes
        /// DirectoryInfo.GetFiles throw.
        /// </summary>
        private static void CompleteSqlScriptList(string folder, List<DDSqlScriptModel> sqlScriptsList,  string database, bool liveDataDictionary,
            DDDatabaseModel parentDatabase = null)
        {
            var rootDirectory = new DirectoryInfo(folder);
            // Searches subfolders too; two scripts with the same name anywhere under one folder
            // resolve to a single entry, holding the contents read last.
            var files = rootDirectory.GetFiles("*.sql", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                // Matching is case-insensitive by file name. A script already found in an earlier
                // project is reused, and only its contents are overwritten below.
                var sqlScriptDefinition = sqlScriptsList.FirstOrDefault(s => s[SqlScriptElement.Name].Value.ToUpper() == Path.GetFileNameWithoutExtension(file.Name).ToUpper());
                if (sqlScriptDefinition == null)
                {
                    sqlScriptDefinition = new DDSqlScriptModel(parentDatabase);
                    sqlScriptDefinition[SqlScriptElement.Name].SetValue(Path.GetFileNameWithoutExtension(file.Name), !liveDataDictionary, false, false);
                    // Origin is set only when the live project creates the entry. A script first
                    // found in a base project keeps its default Origin even after live contents
                    // replace it.
                    if (liveDataDictionary)
                        sqlScriptDefinition.Origin = ModelOrigin.LiveDataDictionary;
                    sqlScriptDefinition.ParentDatabaseName = database;
                    sqlScriptsList.Add(sqlScriptDefinition);
                }

                // Read as UTF-8, matching the encoding used when the script is saved.
                sqlScriptDefinition[SqlScriptElement.Contents].SetValue(File.ReadAllText(file.FullName, Encoding.UTF8), !liveDataDictionary, false, false);
            }
        }
        #endregion

        #region Load schema definition

        /// <summary>
        /// Loads a database definition from the xml definition of the data dictionary
        /// </summary>
        public static DDDatabaseModel LoadDatabaseModel(string database, DDDataDictionaryRootModel parentDataDictionary = null)
        {
            var databaseModel = new DDDatabaseModel(database, parentDataDictionary);
            databaseModel.LoadFromFile();
            return databaseModel;
        }

        public static DDTableModel LoadTableDefinition(string database, string tableName, bool calculateContentsHash = false,
            DDDatabaseModel parentDatabase = null)
        {
            // The object initializer assigns Database and TableName before LoadFromFile runs,
            // which presumably uses them to find the definition.
            var tableModel = new DDTableModel("", "", false, parentDatabase)
            {
                Database = database, 
                TableName = tableName
            };
            tableModel.LoadFromFile(calculateContentsHash);
            return tableModel;
        }

        #endregion

        #region Database definitions

        /// <summary>
        /// Filled once from GetAllDatabases when the class is first initialised; nothing here adds
        /// or removes entries afterwards.
        /// </summary>
        private static List<MetadataDatabase> AllDatabases { get; set; } = GetAllDatabases();

        static List<MetadataDatabase> GetAllDatabases()
        {
            var lst = new List<MetadataDatabase>();
            // Company requires a company id and lists two database identifiers; the System entry
            // below sets no DatabaseIdentifiers.
            lst.Add(new MetadataDatabase
            {
                Name = "Company",
                O3ContainerId = "_Company",
                ContextName = "CompanyDatabase",
                RequiresCompanyId = true,
                AreSqlServerScriptsRequired = true,
                DatabaseIdentifiers = new[] { "SystemId", "CompanyId" },
                SeedFilesFolderStructure = MetadataDatabase.SeedFileFolderStructureTypes.RepositoryAndCommon
            });
            lst.Add(new MetadataDatabase
            {
                Name = "System", 
                O3ContainerId = "_System", 
                ContextName = "SystemDatabase", 
                RequiresCompanyId = false, 
                AreSqlServerScriptsRequired = true,
                SeedFilesFolderStructure = MetadataDatabase.SeedFileFolderStructureTypes.None
            });
            return lst;
        }

        /// <summary>
        /// A read-only wrapper over the private list; its entries are the same objects, and their
        /// properties stay settable.
        /// </summary>
        public static ReadOnlyCollection<MetadataDatabase> Databases => AllDatabases.AsReadOnly();

        #endregion


        #region Metadata loading

        /// <summary>
        /// Validates the correctness of the metadata definition
        /// </summary>
        /// <param name="errorMessages">List of strings that will be populated with the error messages that described the validation errors found</param>
        /// <returns>True if metadata is valid</returns>
        public static bool ValidateMetadata(List<string> errorMessages)
        {
            // The root model is built and loaded with no arguments, so it decides itself what to
            // read.
            var dataDictionaryDefinition = new DDDataDictionaryRootModel();
            dataDictionaryDefinition.LoadFromFile();
            // Validation messages are appended to the caller's list; the result is true only when
            // the whole model tree validates.
            return dataDictionaryDefinition.IsModelAndChildrenValid(errorMessages, string.Empty);
        }

        #endregion
    }
}
