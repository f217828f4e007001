/*
 * Settings for one metadata database, from which namespaces and project subfolders are derived
 * using Name. For example, Name "Sales" gives ContextNamespace
 * "Pegasus.Opera3SE.Data.OperaORM.Sales.Context" and SqlScriptsProjectSubFolder
 * "DatabaseScripts\Sales\SqlScripts". The derived values are recomputed on each read, so changing
 * Name updates all of them.
 */
namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public class MetadataDatabase
    {
        public string Name { get; set; }
        /// <summary>
        /// This starts as an empty array rather than null, so callers can enumerate it without a
        /// check.
        /// </summary>
        public string[] DatabaseIdentifiers { get; set; } = new string[0];
        public string ContextNamespace { get { return $"Pegasus.Opera3SE.Data.OperaORM.{Name}.Context"; } }
        public string ModelNamespace { get { return $"Pegasus.Opera3SE.Data.OperaORM.{Name}.Models"; } }
        public string SqlScriptsProjectNamespace { get { return $"Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.{Name}.SqlScripts"; } }
        public string SchemaUpdateScriptsProjectNamespace { get { return $"Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.{Name}.SchemaUpdates"; } }
        public string SecurityScriptsProjectNamespace { get { return $"Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.{Name}.Security"; } }
        public string SeedingScriptsProjectNamespace { get { return $"Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.{Name}.Seeding"; } }
        /// <summary>
        /// This value and DatabaseSchemaManagerProjectSubFolder do not use Name, so they are the
        /// same for every database.
        /// </summary>
        public string DatabaseSchemaManagerProjectNamespace { get { return $"Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels"; } }
        /// <summary>
        /// The subfolders use hard-coded backslash separators rather than Path.Combine.
        /// </summary>
        public string ContextProjectSubfolder { get { return $"Entities\\{Name}\\Context"; } }
        public string ModelsProjectSubFolder { get { return $"Entities\\{Name}\\Models"; } }
        public string SqlScriptsProjectSubFolder { get { return $"DatabaseScripts\\{Name}\\SqlScripts"; } }
        public string SchemaUpdateScriptsProjectSubFolder { get { return $"DatabaseScripts\\{Name}\\SchemaUpdates"; } }
        public string SeedingScriptsProjectSubFolder { get { return $"DatabaseScripts\\{Name}\\Seeding"; } }
        public string SecurityScriptsProjectSubFolder { get { return $"DatabaseScripts\\{Name}\\Security"; } }
        public string SeedingFilesProjectSubFolder { get { return $"SeedingFiles\\{Name}"; } }
        public string DatabaseSchemaManagerProjectSubFolder { get { return $"DatabaseSchemaManagers"; } }
        public string O3ContainerId { get; set; }
        public bool AreSqlServerScriptsRequired { get; set; }
        public string ContextName { get; set; }
        public bool RequiresCompanyId { get; set; }
        public SeedFileFolderStructureTypes SeedFilesFolderStructure { get; set; }


        /// <summary>
        /// Zero is RepositoryAndCommon, so an unassigned SeedFilesFolderStructure means
        /// RepositoryAndCommon.
        /// </summary>
        public enum SeedFileFolderStructureTypes
        {
            RepositoryAndCommon = 0,
            Origional = 1,
            None = 2,
        }
    }
}
