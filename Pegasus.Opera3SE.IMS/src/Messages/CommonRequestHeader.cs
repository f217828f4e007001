using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Represents a request to do some work, including any header info.
    /// </summary>
    [Serializable]
    public sealed class CommonRequestHeader
    {
        /// <summary>
        /// The command name for the server or the client.
        /// </summary>
        public string CommandName { get; set; }
        /// <summary>
        /// A guid that can correlate with other calls.
        /// </summary>
        public string CorrelationId { get; set; }
        /// <summary>
        /// If sent, contains the users session Id.
        /// </summary>
        public string UserSessionId { get; set; }
        /// <summary>
        /// If sent, this contains the name of the user running the command.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// The name of the type of user.
        /// </summary>
        public string UserType { get; set; }
        /// <summary>
        /// What mode is in effect to affect the way the commande runs.
        /// </summary>
        public string RunMode { get; set; }
        /// <summary>
        /// The Guarantee Id.
        /// </summary>
        public string GuaranteeId { get; set; }
        /// <summary>
        /// The Plan Id.
        /// </summary>
        public string PlanId { get; set; }
        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns></returns>
        public CommonRequestHeader MakeCopy()
        {
            // MemberwiseClone gives a shallow copy, but every field here is a string, and strings
            // are immutable, so the copy can be changed freely without affecting the original
            // header. This holds only while all members stay strings; adding a reference-type
            // field would make the copy share it.
            return (CommonRequestHeader)this.MemberwiseClone();
        }
    }
}
