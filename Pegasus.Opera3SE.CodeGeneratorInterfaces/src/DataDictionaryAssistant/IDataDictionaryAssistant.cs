/*
 * Gives read-only access to a data dictionary: a company database and a system database, each
 * listing tables and data queries, plus the user roles and each role's permissions on tables and
 * data queries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryAssistant
    {
        IDataDictionaryDatabase CompanyDatabase { get; }

        IDataDictionaryDatabase SystemDatabase { get; }

        /// <summary>
        /// Roles are looked up by a string key; this interface does not tie that key to the role's
        /// own Name.
        /// </summary>
        ReadOnlyDictionary<string, IDataDictionaryUserRole> UserRoles { get; }

        IReadOnlyList<IDataDictionaryUserRoleTablePermission> UserRoleTablePermissions { get; }

        IReadOnlyList<IDataDictionaryUserRoleDataQueryPermission> UserRoleDataQueryPermissions { get; }
    }
}
