/*
 * Describes the PurchaseProcessor user role with constant values: its name, display name, the SQL
 * Server role it maps to and the single module it covers. No property depends on state, so any
 * instance reports the same thing.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class PurchaseProcessorUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "PurchaseProcessor";
            }
        }

        public string DisplayName
        {
            get
            {
                return "Purchase Processor";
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
                // Formed as opera_se_role_ plus the lowercased Name, so "PurchaseProcessor" gives
                // "opera_se_role_purchaseprocessor"; keep the two in step.
                return "opera_se_role_purchaseprocessor";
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
            new Permissions.DataDictionaryModule("Purchase Ledger", "P")
        };

        public CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] Modules
        {
            get =>_modules;
        }

        #endregion
    }
}
