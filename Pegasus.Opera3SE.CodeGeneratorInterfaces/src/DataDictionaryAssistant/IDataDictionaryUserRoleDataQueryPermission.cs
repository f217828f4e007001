/*
 * Grants one user role a permission level on one data query; UserRolePermissionTypes has only two
 * distinct levels.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryUserRoleDataQueryPermission
    {
        IDataDictionaryUserRole UserRole { get; }

        IDataDictionaryDataQuery DataQuery { get; }

        UserRolePermissionTypes Permission { get; }
    }
}
