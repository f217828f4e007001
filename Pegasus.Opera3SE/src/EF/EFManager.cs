/*
 * Builds the Core database connection string from registry values, keeps it for the life of the
 * process, and creates ServiceCoreContext instances from it. UpdateServiceCoreDatabase makes sure
 * the database exists and then runs migrations.
 */
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Migrations;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Static manager that caches the Core database connection string and creates contexts from it
    /// </summary>
    internal static class EFManager
    {
        /// <summary>
        /// Stays null until the registry holds a Core SQL Server value, so a failed lookup is tried
        /// again on every later call. Once set, it is never refreshed.
        /// </summary>
        private static string _cachedConnectionString = null;

        #region "Service (BroadcasterContext)"

        internal static ServiceCoreContext GetServiceCoreContext()
        {
            if (_cachedConnectionString == null)
            {
                GetServiceCoreConnectionString();
            }

            // If this is still null, no server is configured, and callers get null instead of a
            // context.
            if (_cachedConnectionString == null)
            {
                return null;
            }

            return new ServiceCoreContext(_cachedConnectionString);
        }

        internal static string GetServiceCoreConnectionString()
        {
            if (_cachedConnectionString == null)
            {
                string sqlServer = Registry32.GetString("Core SQL Server", null);
                if (sqlServer != null)
                {
                    string sqlDatabase = Registry32.GetString("Core SQL Database", null);
                    string sqlCredentials = GetServiceCoreCredentials();

                    // For example, server S, database D and no stored credentials give "Data
                    // Source=S;Initial Catalog=D;MultipleActiveResultSets=True;Integrated
                    // Security=SSPI;". Stored credentials are added word for word.
                    _cachedConnectionString = "Data Source=" + sqlServer
                        + ";Initial Catalog=" + sqlDatabase
                        + ";MultipleActiveResultSets=True;" + sqlCredentials;
                }
            }

            return _cachedConnectionString;
        }

        /// <summary>
        /// The Core credentials as Config.Initial stores them (encrypted once); with none, Windows
        /// integrated security is used.
        /// </summary>
        internal static string GetServiceCoreCredentials()
        {
            string sqlCredentials = Cryptography.Decrypt(Registry32.GetString("Core SQL Credentials", null), "Core");
            return string.IsNullOrEmpty(sqlCredentials) ? "Integrated Security=SSPI;" : sqlCredentials;
        }

        internal static bool UpdateServiceCoreDatabase()
        {
            LoggingManager.Log().WriteInfo("EFManager updating Core database (if required).");

            string sqlServer = Registry32.GetString("Core SQL Server", null);
            string sqlDatabase = Registry32.GetString("Core SQL Database", null);

            // Reads the registry directly rather than the cached string, so it works before any
            // context has been asked for. The database is created only when it is missing;
            // migrations then run, and their result is returned.
            if (!SqlTools.DatabaseExists(sqlServer, sqlDatabase))
            {
                SqlTools.CreateDatabase(sqlServer, sqlDatabase);
            }

            bool result = MigrationManager.PerformMigration();

            LoggingManager.Log().WriteInfo("EFManager started.");

            return result;
        }
        #endregion
    }
}
