/*
 * Describes the PersonnelProcessor user role with constant values: its name, display name, the SQL
 * Server role it maps to and the modules it covers. No property depends on state, so any instance
 * reports the same thing.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class PersonnelProcessorUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "PersonnelProcessor";
            }
        }

        public string DisplayName
        {
            get
            {
                return "Personnel Processor";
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
                // Formed as opera_se_role_ plus the lowercased Name, so "PersonnelProcessor" gives
                // "opera_se_role_personnelprocessor"; keep the two in step.
                return "opera_se_role_personnelprocessor";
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
        /// Holds the same Payroll and Personnel pair, in the same order, as
        /// PayrollProcessorUserRoleModel, so the two roles report identical Modules contents.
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
