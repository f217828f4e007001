using System;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Information class for user sessions, read-only
    /// </summary>
    public class SessionInfo : MarshalByRefObject
    {
        /// <summary>
        /// Session quicklook info
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// These values are settable. Because the class derives from MarshalByRefObject, a caller
        /// in another application domain reads them through a proxy to the one instance.
        /// </summary>
        public string UserType { get; set; }

        public string UserName { get; set; }

        public string Address { get; set; }

        public bool IsConcurrent { get; set; }
    }
}
