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
        /// Source kinds the health checker reports its database as: Visual FoxPro tables,
        /// SQL Server and Opera SQL.
        /// </summary>
        Foxpro,
        SqlServer,
        OperaSQL
    }
}
