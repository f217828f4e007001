/*
 * Lists current user connections together with a maximum user count. The constructor creates the
 * list, so it is not null at start, and each AddItem call appends one entry built from its
 * arguments.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
    public class UserConnectionMessage : MessageBase
    {
        public UserConnectionMessage()
        {
            TypeDescription = GetType().FullName;
            UserConnections = new List<UserConnection>();
        }

        public List<UserConnection> UserConnections { get; set; }

        public int MaxUsers { get; set; }

        public void AddItem(string user, string system, DateTime? loggedInAt, DateTime? lastLoggedIn)
        {
            var userConnection = new UserConnection
            {
                User = user,
                System = system,
                LoggedInAt = loggedInAt,
                LastLoggedIn = lastLoggedIn
            };
            UserConnections.Add(userConnection);
        }

        /// <summary>
        /// UserConnection is a struct, so reading an item from the list gives a copy, and changing
        /// that copy leaves the list unchanged.
        /// </summary>
        [System.Serializable]
        public struct UserConnection
        {
            public string User { get; set; }

            public string? System { get; set; }

            public DateTime? LoggedInAt { get; set; }

            public DateTime? LastLoggedIn { get; set; }

        }
    }
}
