/*
 * Describes the Guest user role with constant values. Unlike the processor roles, it names no SQL
 * Server role and covers no modules, and its display name equals its Name.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class GuestUserRoleModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryUserRole
    {
        #region IUserRole

        public string Name
        {
            get
            {
                return "Guest";
            }
        }

        public string DisplayName
        {
            get
            {
                return "Guest";
            }
        }

        /// <summary>
        /// False here, and SQLServerRoleName below returns an empty string to match, whereas each
        /// processor role names a database role.
        /// </summary>
        public bool IsSQLServerRole
        {
            get
            {
                return false;
            }
        }

        public string SQLServerRoleName
        {
            get
            {
                return string.Empty;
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
        /// An empty array rather than null, so callers can loop over Modules without a null check
        /// and simply get no items.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] _modules = new CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[]
        {
           
        };

        public CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryModule[] Modules
        {
            get =>_modules;
        }

        #endregion
    }
}
