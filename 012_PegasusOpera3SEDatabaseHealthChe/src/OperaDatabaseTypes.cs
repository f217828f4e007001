namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    /// <summary>
    /// Enumerates the different Opera database types available.
    /// </summary>
    public enum OperaDatabaseTypes
    {
        /// <summary>
        /// Opera 3 company database
        /// </summary>
        Company = 0,

        /// <summary>
        /// Opera 3 system database
        /// </summary>
        System,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Source kinds the health checker reports its database as, and the migrator asks for:
        /// Visual FoxPro tables, SQL Server, Opera SQL and the FoxPro system databases.
        /// </summary>
        Foxpro,
        SqlServer,
        OperaSQL,
        FoxProDatabases
    }
}
