/*
 * Describes the PayrollProcessor user role with constant values: its name, display name, the SQL
 * Server role it maps to and the modules it covers. No property depends on state, so any instance
 * reports the same thing.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class PayrollProcessorUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "PayrollProcessor";
            }
        }

        public string DisplayName
        {
            get
            {
                return "Payroll Processor";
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
                // Formed as opera_se_role_ plus the lowercased Name, so "PayrollProcessor" gives
                // "opera_se_role_payrollprocessor"; keep the two in step.
                return "opera_se_role_payrollprocessor";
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
        /// Two modules, the same pair in the same order as PersonnelProcessorUserRoleModel, so a
        /// change to one list likely belongs in both.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] _modules = new CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[]
        {
            new Permissions.DataDictionaryModule("Payroll", "W"),
            new Permissions.DataDictionaryModule("Personnel", "H")
        };

        public CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] Modules
        {
            get =>_modules;
        }

        #endregion
    }
}
