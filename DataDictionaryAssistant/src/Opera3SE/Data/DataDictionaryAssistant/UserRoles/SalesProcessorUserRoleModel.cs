/*
 * Describes the SalesProcessor user role with constant values: its name, display name, the SQL
 * Server role it maps to and the single module it covers. No property depends on state, so any
 * instance reports the same thing.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class SalesProcessorUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "SalesProcessor";
            }
        }

        public string DisplayName
        {
            get
            {
                return "Sales Processor";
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
                // Formed as opera_se_role_ plus the lowercased Name, so "SalesProcessor" gives
                // "opera_se_role_salesprocessor"; keep the two in step if either changes.
                return "opera_se_role_salesprocessor";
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
        /// Created per instance and returned by reference from Modules, so the getter below hands
        /// back this same array each time.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] _modules = new CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[]
        {
            new Permissions.DataDictionaryModule("Sales Ledger", "S")
        };

        public CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] Modules
        {
            get
            {
                return _modules;
            }
        }

        #endregion
    }
}
