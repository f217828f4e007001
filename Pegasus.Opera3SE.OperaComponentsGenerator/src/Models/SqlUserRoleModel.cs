
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// A user role as a SQL Server role.
    /// </summary>
    public class SqlUserRoleModel
    {
        public string SqlServerRoleName { get; set; }
    }
}
