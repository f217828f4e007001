using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Abstract base class for all WCF messages.
    /// </summary>
    [Serializable]
    public abstract class MessageBase
    {
        /// <summary>
        /// Used by the receiving code to determine the type of encoded message that was received.
        /// </summary>
        public virtual string TypeDescription { get; set; }
        /// <summary>
        /// Returns the short type.
        /// </summary>
        public string ShortType
        {
            get
            {
                // This throws when TypeDescription is null, for example on a subclass that never
                // sets it. Only this namespace prefix is removed, so types from other namespaces
                // keep their full names.
                return this.TypeDescription.Replace("Pegasus.Opera3SE.IMS.Messages.", string.Empty);
            }
        }
        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns></returns>
        public MessageBase MakeCopy()
        {
            // This is a shallow copy. Reference-type members, such as a MultiFileMessage's
            // FileContents list, are shared with the original.
            return (MessageBase)this.MemberwiseClone();
        }
        /// <summary>
        /// Returns a version of this object with all the properties formatted as text.
        /// </summary>
        /// <returns></returns>
        public virtual string AsLogText()
        {
            return "Formatting not available";
        }
    }
}
