namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.DatabaseConnectionDetails
{
    /// <summary>
    /// The health checker's DatabaseConnection: the details kept between the setter calls and CheckDatabase.
    /// </summary>
    internal class DatabaseConnectionTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write(@"using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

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
");
            return this.GenerationEnvironment.ToString();
        }
    }
}
