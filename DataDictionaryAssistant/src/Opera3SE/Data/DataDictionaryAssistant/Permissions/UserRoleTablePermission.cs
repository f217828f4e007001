using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Permissions
{
    /// <summary>
    /// Links one user role to one table with a single permission type; values are fixed after
    /// construction.
    /// </summary>
    public class UserRoleTablePermission : IDataDictionaryUserRoleTablePermission
    {
        /// <summary>
        /// Neither role nor table is checked for null; both references are kept, not copied.
        /// </summary>
        internal UserRoleTablePermission(IDataDictionaryUserRole userRole, IDataDictionaryTable table, UserRolePermissionTypes permission)
        {
            UserRole = userRole;
            Table = table;
            Permission = permission;
        }

        /// <summary>
        /// Gets the user role to which this permission applies.
        /// </summary>
        public IDataDictionaryUserRole UserRole { get; private set; }

        /// <summary>
        /// Gets the table definition to which this permission applies.
        /// </summary>
        public IDataDictionaryTable Table { get; private set; }

        /// <summary>
        /// Gets the permission type for the user role to access the table.
        /// </summary>
        public UserRolePermissionTypes Permission { get; private set; }
    }

    /// <summary>
    /// Same shape as the table permission, but tied to a data query instead of a table.
    /// </summary>
    public class UserRoleDataQueryPermission : IDataDictionaryUserRoleDataQueryPermission
    {
        internal UserRoleDataQueryPermission(IDataDictionaryUserRole userRole, IDataDictionaryDataQuery dataQuery, UserRolePermissionTypes permission)
        {
            UserRole = userRole;
            DataQuery = dataQuery;
            Permission = permission;
        }

        /// <summary>
        /// Gets the user role to which this permission link applies.
        /// </summary>
        public IDataDictionaryUserRole UserRole { get; private set; }

        /// <summary>
        /// Gets the data query to which this permission applies.
        /// </summary>
        public IDataDictionaryDataQuery DataQuery { get; private set; }

        /// <summary>
        /// Gets the permission type for the user role to access the data query.
        /// </summary>
        public UserRolePermissionTypes Permission { get; private set; }
    }

    /// <summary>
    /// Pairs a module name with its short code, matching the Module and ModuleShortCode strings a
    /// table reports.
    /// </summary>
    public class DataDictionaryModule : IDataDictionaryModule
    {

        /// <summary>
        /// Name and short code are stored as given; nothing ties them to each other or checks that
        /// they are unique.
        /// </summary>
        internal DataDictionaryModule(string name, string shortCode)
        {
            Name = name;
            ShortCode = shortCode;
        }

        /// <summary>
        /// Read-only: Gets the name of this module
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Read-only: Gets the short code for this module
        /// </summary>
        public string ShortCode { get; private set; }
    }
}
