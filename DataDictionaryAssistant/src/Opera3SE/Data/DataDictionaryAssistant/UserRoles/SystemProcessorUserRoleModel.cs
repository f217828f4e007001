/*
 * Defines the "SystemProcessor" user role, backed by the SQL Server role
 * opera_se_role_systemprocessor. Unlike System Admin, it does not have blanket access. Its reach
 * is given by a single module entry, which is fixed when the object is created.
 */
using System;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Permissions;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles
{
    public class SystemProcessorUserRoleModel : IDataDictionaryUserRole
    {
        public String Name
        {
            get
            {
                return "SystemProcessor";
            }
        }

        public String DisplayName
        {
            get
            {
                return "System Processor";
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
                return "opera_se_role_systemprocessor";
            }
        }

        /// <summary>
        /// False, so this role's access is described by its Modules list rather than by blanket
        /// access.
        /// </summary>
        public Boolean CanAccessAllItems
        {
            get
            {
                return false;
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
        /// The strings "System" and "Y" are the same Module and ModuleShortCode values carried by
        /// the System database's XRL data queries. The array is built once per role instance, and
        /// the same array is returned on every read.
        /// </summary>
        private IDataDictionaryModule[] _modules = new IDataDictionaryModule[]
        {
            new DataDictionaryModule("System", "Y")
        };
    }
}
