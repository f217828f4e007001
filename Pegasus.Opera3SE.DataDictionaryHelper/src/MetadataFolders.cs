/*
 * Lays out the folder paths of a metadata tree under a root and can create or empty those folders.
 * Fixed top-level paths are set directly. Per-database paths go into dictionaries keyed by
 * database name, filled from DataDictHelper.Databases during construction. For root "C:\M" and
 * database "Sales", Tables["Sales"] is "C:\M\Databases\Sales\Tables", SeedingTables["Sales"] is
 * "C:\M\Databases\Sales\Seeding\Data" and DatabaseRootFiles["Sales"] is
 * "C:\M\Databases\Sales\Database.xml".
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public class MetadataFolders
    {
        /// <summary>
        /// The dictionaries must be allocated before Initialise, which calls Add on them. Duplicate
        /// names in DataDictHelper.Databases would make Add throw an ArgumentException.
        /// </summary>
        public MetadataFolders(string root, string projectName = "", bool isSealedMetadata = false, bool isEditable = true)
        {
            DatabaseRootFiles = new Dictionary<string, string>();
            Tables = new Dictionary<string, string>();
            SqlScripts = new Dictionary<string, string>();
            SeedingRoots = new Dictionary<string, string>();
            SeedingTables = new Dictionary<string, string>();
            ProjectName = projectName;
            IsSealedMetadataProject = isSealedMetadata;
            IsEditableMetadataProject = isEditable;
            Initialise(root);
        }

        public string ProjectName { get; set; }
        public bool IsSealedMetadataProject { get; set; }
        public bool IsSealedMetadataFromLiveProject { get; set; }
        /// <summary>
        /// The constructor always overwrites this initial value with its isEditable argument.
        /// </summary>
        public bool IsEditableMetadataProject { get; set; } = true;
        public string DataDictionaryRootFile { get; set; }
        /// <summary>
        /// Only Initialise sets Root, so a different root needs a new instance.
        /// </summary>
        public string Root { get; private set; }
        public string Databases { get; set; }
        public string DataHelpers { get; set; }
        public Dictionary<string, string> DatabaseRootFiles { get; set; }
        public Dictionary<string, string> Tables { get; set; }
        public Dictionary<string, string> SqlScripts { get; set; }
        public Dictionary<string, string> SeedingRoots { get; set; }
        public Dictionary<string, string> SeedingTables { get; set; }
        public string Pwx { get; set; }

        private void Initialise(string root)
        {
            // Root is normalised to empty, so a null root gives relative paths such as "Databases".
            Root = root ?? "";

            Databases = Path.Combine(Root, "Databases");
            Pwx = Path.Combine(Root, "PWX");
            DataDictionaryRootFile = Path.Combine(Root, "DataDictionary.xml");
            DataHelpers = Path.Combine(Root, "DataHelpers");

            // DataDictHelper.Databases is read once here, so databases added later get no paths.
            foreach (MetadataDatabase databaseDefinition in DataDictHelper.Databases)
            {
                Tables.Add(databaseDefinition.Name, Path.Combine(Databases, databaseDefinition.Name, "Tables"));
                SqlScripts.Add(databaseDefinition.Name, Path.Combine(Databases, databaseDefinition.Name, "SqlScripts"));
                SeedingRoots.Add(databaseDefinition.Name, Path.Combine(Databases, databaseDefinition.Name, "Seeding"));
                SeedingTables.Add(databaseDefinition.Name, Path.Combine(Databases, databaseDefinition.Name, "Seeding", "Data"));
                DatabaseRootFiles.Add(databaseDefinition.Name, Path.Combine(Databases, databaseDefinition.Name, "Database.xml"));
            }
        }

        public class DeleteContentsResult
        {
            /// <summary>
            /// Success starts true, so only failures need to set anything.
            /// </summary>
            public bool Success { get; set; } = true;
            public string ErrorMessage { get; set; } = string.Empty;
        }

        /// <summary>
        /// A missing Root counts as success with nothing done. Otherwise success depends only on
        /// whether DeleteContents left error text.
        /// </summary>
        public DeleteContentsResult DeleteContents()
        {
            DeleteContentsResult result = new DeleteContentsResult();

            if (Directory.Exists(Root))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(Root);

                string errorMessage = string.Empty;
                directoryInfo.DeleteContents(ref errorMessage);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    result.Success = false;
                    result.ErrorMessage = errorMessage;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates Root, Databases, every Tables, SqlScripts and SeedingRoots path, and Pwx.
        /// DataHelpers and the Seeding\Data folders are not created. Extra names in allDatabases
        /// get only a Tables folder, and repeats are harmless because CreateFolder checks for
        /// existence first.
        /// </summary>
        public void CreateMetadataFolders(params string[] allDatabases)
        {
            CreateFolder(Root);

            CreateFolder(Databases);
            
            CreateFolder(Tables);
            CreateFolder(SqlScripts);
            CreateFolder(Pwx);

            CreateFolder(SeedingRoots);

            allDatabases.ToList().ForEach(d =>
            {
                CreateFolder(Path.Combine(Databases, d, "Tables"));
            });
        }

        /// <summary>
        /// Example: SeedingFiles("Sales") gives "&lt;Root&gt;\Databases\Sales\Seeding\Files". A
        /// name missing from SeedingRoots throws KeyNotFoundException.
        /// </summary>
        public string SeedingFiles(string database)
        {
            return Path.Combine(SeedingRoots[database], SeedBatchFolders.Files);
        }

        private void CreateFolder(string folderName)
        {
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
        }

        private void CreateFolder(Dictionary<string, string> folders)
        {
            foreach (string folderName in folders.Values)
            {
                CreateFolder(folderName);
            }
        }

        /// <summary>
        /// nameof makes each constant equal to its identifier, "Data" or "Files".
        /// </summary>
        private static class SeedBatchFolders
        {
            public const string Data = nameof(Data);
            public const string Files = nameof(Files);
        }
    }
}
