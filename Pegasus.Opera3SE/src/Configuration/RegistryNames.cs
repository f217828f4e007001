namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Significant names that must be preserved with the registry settings when running the server as a service
    /// </summary>
    public struct RegistryNames
    {
        /// <summary>
        /// These are registry value names, spaces included, so renaming one stops existing settings
        /// being found.
        /// </summary>
        public const string CoreSqlServer = "Core SQL Server";
        public const string CoreSqlDatabase = "Core SQL Database";
        public const string CoreSqlCredentials = "Core SQL Credentials";
        public const string ClientTarget = "Client Target";
        public const string ReliableTimeout = "Reliable Timeout";
    }
}
