// Written for this build: the connection details DatabaseHealthChecker keeps between the
// IHealthChecker setter calls and CheckDatabase; members are the ones its callers use.
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails
{
    internal class DatabaseConnection
    {
        /// <summary>
        /// Where the database to check is stored.
        /// </summary>
        public enum SourceDatabaseTypes
        {
            Foxpro, SqlServer
        }

        public SourceDatabaseTypes SourceDatabaseType { get; set; }
        public OperaDatabaseTypes OperaDatabaseType { get; set; } = OperaDatabaseTypes.Unknown;
        public FoxproDatabaseConnection FoxproDatabaseDetails { get; set; } = new FoxproDatabaseConnection();
        public SqlServerDatabaseConnection SqlServerDatabaseDetails { get; set; } = new SqlServerDatabaseConnection();
        public string[] IncludedModules { get; set; } = new string[0];
        public HealthCheckerRuleTypes[] IncludedRules { get; set; } = new HealthCheckerRuleTypes[0];
    }
}
