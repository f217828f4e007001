/*
 * Grants one user role a permission level on one table, the table counterpart of the data query
 * permission.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryUserRoleTablePermission
    {
        IDataDictionaryUserRole UserRole { get; }
        IDataDictionaryTable Table { get; }
        UserRolePermissionTypes Permission { get; }
    }
}
