/*
 * Records whether one user role has access to one table in a given database, with HasAccess held
 * as text.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class UserRoleTablePermissionModel
    {
        public string Database { get; set; }
        public string UserRole { get; set; }
        public string Table { get; set; }
        public string HasAccess { get; set; }
    }
}
