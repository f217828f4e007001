/*
 * Describes the POPProcessor user role with constant values: its name, display name, the SQL
 * Server role it maps to and the single module it covers. No property depends on state, so any
 * instance reports the same thing.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class POPProcessorUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "POPProcessor";
            }
        }

        public string DisplayName
        {
            get
            {
                return "POP Processor";
            }
        }

        public bool IsSQLServerRole
        {
            get
            {
                return true;
            }
        }

        public string SQLServerRoleName
        {
            get
            {
                // Formed as opera_se_role_ plus the lowercased Name, so "POPProcessor" gives
                // "opera_se_role_popprocessor"; keep the two in step if either changes.
                return "opera_se_role_popprocessor";
            }
        }

        public bool CanAccessAllItems
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Created per instance and handed out by reference from Modules.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] _modules = new CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[]
        {
            new Permissions.DataDictionaryModule("Purchase Order Processing", "D")
        };

        public CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] Modules
        {
            get =>_modules;
        }

        #endregion
    }
}
