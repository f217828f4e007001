/*
 * Carries user-to-role mappings along with a success flag, text and an Action string. The
 * constructor creates an empty list, and each AddItem call appends one UserRolesMap to it.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
    public class UserRolesMessage : MessageBase
    {
        public UserRolesMessage()
        {
            TypeDescription = GetType().FullName;
            UserRolesMaps = new List<UserRolesMap>();
        }

        public bool Success { get; set; }

        public string? MessageText { get; set; }

        public List<UserRolesMap> UserRolesMaps { get; set; }

        public string? Action { get; set; }

        /// <summary>
        /// userRoleMapId is 0 when omitted. isSqlServerRole is a plain bool stored into a nullable
        /// field, so entries added through this method always hold a value there.
        /// </summary>
        public void AddItem(int userId, string? roleName, string user, string username, int systemId, string? cos, string? windowsDomainUser, bool isSqlServerRole, int userRoleMapId = 0)
        {
            var UserRolesMap = new UserRolesMap
            {
                Rolename = roleName,
                User = user,
                UserId = userId,
                Username = username,
                SystemId = systemId,
                Cos = cos,
                WindowsDomainUser = windowsDomainUser,
                UserRoleMapId = userRoleMapId,
                IsSQLServerRole = isSqlServerRole
            };
            UserRolesMaps.Add(UserRolesMap);
        }

        /// <summary>
        /// UserRolesMap is a struct, so list items come back as copies, and any edits must be
        /// written back into the list.
        /// </summary>
        [System.Serializable]
        public struct UserRolesMap
        {
            public int UserRoleMapId { get; set; }

            public int UserId { get; set; }

            public int SystemId { get; set; }

            public string? Cos { get; set; }

            public string? Rolename { get; set; }

            public string User { get; set; }

            public string Username { get; set; }

            public string? WindowsDomainUser { get; set; }

            public bool? IsSQLServerRole { get; set; }
        }
    }
}
