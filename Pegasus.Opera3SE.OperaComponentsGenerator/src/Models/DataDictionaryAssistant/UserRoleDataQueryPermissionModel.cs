/*
 * Records whether one user role has access to one data query in a given database; HasAccess is
 * held as text.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class UserRoleDataQueryPermissionModel
    {
        public string Database { get; set; }
        public string UserRole { get; set; }
        public string DataQuery { get; set; }
        public string HasAccess { get; set; }
    }
}
