/*
 * Wraps a dictionary user role's SQL Server role name, obtained from GetSqlServerRoleName, in a
 * new SqlUserRoleModel.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public class SqlUserRoleModelMapper
    {
        public SqlUserRoleModel BuildModel(DDUserRoleModel role)
        {
            return new SqlUserRoleModel
            {
                SqlServerRoleName = role.GetSqlServerRoleName()
            };
        }
    }
}
