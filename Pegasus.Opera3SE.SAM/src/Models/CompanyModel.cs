/*
 * Holds one company's details as strings, pairing its codes and state with the SQL Server,
 * database and repository path that serve it.
 */
namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// A company as listed by Opera.GetMyCompanies.
    /// </summary>
    public class CompanyModel
    {
        public string CompanyCode { get; set; }
        public string SystemCode { get; set; }
        public string SystemName { get; set; }
        public string State { get; set; }
        public string SqlServerName { get; set; }
        public string StateDescription { get; set; }
        public string RepositoryPath { get; set; }
        public string SqlDatabaseName { get; set; }
    }
}
