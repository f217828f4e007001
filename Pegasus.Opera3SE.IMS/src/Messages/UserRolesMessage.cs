/*
 * Carries user-to-role mappings with an action name, a success flag and message text; AddItem
 * fills one mapping from its arguments and appends it to a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class UserRolesMessage : MessageBase
    {
        public UserRolesMessage()
        {
            TypeDescription = GetType().FullName;
            UserRolesMaps = new List<UserRolesMap>();
        }

        public bool Success { get; set; }

        public string MessageText { get; set; }

        public List<UserRolesMap> UserRolesMaps { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// userRoleMapId defaults to 0 when omitted. The argument order differs from the struct's:
        /// user comes before username, and isSqlServerRole before the optional id.
        /// </summary>
        public void AddItem(int userId, string roleName, string user, string username, int systemId, string cos, string windowsDomainUser, bool isSqlServerRole, int userRoleMapId = 0)
        {
            UserRolesMap item = new UserRolesMap { Rolename = roleName, User = user, UserId = userId, Username = username, SystemId = systemId, Cos = cos, WindowsDomainUser = windowsDomainUser, UserRoleMapId = userRoleMapId, IsSQLServerRole = isSqlServerRole };
            UserRolesMaps.Add(item);
        }

        [Serializable]public struct UserRolesMap
        {
            public int UserRoleMapId { get; set; }

            public int UserId { get; set; }

            public int SystemId { get; set; }

            public string Cos { get; set; }

            public string Rolename { get; set; }

            public string User { get; set; }

            public string Username { get; set; }

            public string WindowsDomainUser { get; set; }

            /// <summary>
            /// Nullable, but AddItem always sets it, so only entries built elsewhere can leave it
            /// null.
            /// </summary>
            public bool? IsSQLServerRole { get; set; }
        }
    }
}
