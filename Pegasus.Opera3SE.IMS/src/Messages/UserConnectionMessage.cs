/*
 * Lists user connections with a MaxUsers figure; each entry records a user, a system and two
 * optional times.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class UserConnectionMessage : MessageBase
    {
        public UserConnectionMessage()
        {
            TypeDescription = GetType().FullName;
            UserConnections = new List<UserConnection>();
        }

        public List<UserConnection> UserConnections { get; set; }

        public int MaxUsers { get; set; }

        /// <summary>
        /// Either time may be null, and entries are appended without checking for the same user and
        /// system.
        /// </summary>
        public void AddItem(string user, string system, DateTime? loggedInAt, DateTime? lastLoggedIn)
        {
            UserConnection item = new UserConnection
            {
                User = user,
                System = system,
                LoggedInAt = loggedInAt,
                LastLoggedIn = lastLoggedIn
            };
            UserConnections.Add(item);
        }

        /// <summary>
        /// A struct, so items read from the list are copies; write changes back to the list.
        /// </summary>
        [Serializable]
        public struct UserConnection
        {
            public string User { get; set; }

            public string System { get; set; }

            public DateTime? LoggedInAt { get; set; }

            public DateTime? LastLoggedIn { get; set; }
        }
    }
}
