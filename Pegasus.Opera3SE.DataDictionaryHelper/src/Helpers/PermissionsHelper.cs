// Written for this build: the permissions the component generator (022) gives each user role on a
// table or data query, worked out from the item's permission list and its default visibility.
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public static class PermissionsHelper
    {
        /// <summary>
        /// A role's access to one item.
        /// </summary>
        public class ModelPermission
        {
            public string RoleName { get; set; }
            public string SqlServerRoleName { get; set; }
            public string CurrentAccess { get; set; }
        }

        /// <summary>
        /// One permission per role: the access the item's permission list gives the role, or the item's
        /// default visibility where the list names the role with "Default" or not at all. A role that
        /// accesses all items always sees the item.
        /// </summary>
        public static IEnumerable<ModelPermission> GetAllModelPermissions(IEnumerable<DDUserRoleModel> userRoles, IEnumerable<DDItemPermissionModel> permissions, string defaultAccess)
        {
            foreach (DDUserRoleModel role in userRoles)
            {
                string roleName = role[UserRoleElement.Name].Value;
                string access = permissions.FirstOrDefault(p => p[PermissionElement.Role].Value == roleName)?[PermissionElement.Access].Value;
                if (string.IsNullOrEmpty(access) || access == PermissionAccessTypes.Default)
                    access = defaultAccess;
                if (role[UserRoleElement.AccessAllItems].Value == "Yes")
                    access = PermissionAccessTypes.Visible;

                yield return new ModelPermission
                {
                    RoleName = roleName,
                    SqlServerRoleName = roleName,
                    CurrentAccess = access == PermissionAccessTypes.Visible ? PermissionAccessTypes.Visible : PermissionAccessTypes.Hidden
                };
            }
        }
    }
}
