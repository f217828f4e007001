/*
 * Defines the "SystemAdmin" user role, which maps to the SQL Server role
 * opera_se_role_systemadmin. Every property returns a constant, so the role's permissions are
 * fixed. Access is granted through CanAccessAllItems being true rather than through a module list.
 */
using System;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Permissions;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class SystemAdminUserRoleModel : IDataDictionaryUserRole
    {
        public String Name
        {
            get
            {
                return "SystemAdmin";
            }
        }

        public String DisplayName
        {
            get
            {
                return "System Admin";
            }
        }

        public Boolean IsSQLServerRole
        {
            get
            {
                return true;
            }
        }

        public String SQLServerRoleName
        {
            get
            {
                return "opera_se_role_systemadmin";
            }
        }

        /// <summary>
        /// True here, which is paired with an empty Modules array; no individual module grants are
        /// listed for this role.
        /// </summary>
        public Boolean CanAccessAllItems
        {
            get
            {
                return true;
            }
        }

        public IDataDictionaryModule[] Modules
        {
            get
            {
                return _modules;
            }
        }

        /// <summary>
        /// This is a zero-length array rather than null, so callers can enumerate Modules without a
        /// null check.
        /// </summary>
        private IDataDictionaryModule[] _modules = new IDataDictionaryModule[0];
    }
}
