using System;
using System.Text;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// A message that can carry simple message (and other) data.
    /// </summary>
    [Serializable]
    public class SimpleMessage : MessageBase
    {
        /// <summary>
        /// Constructor has the job of initialisation of this instance.
        /// </summary>
        public SimpleMessage()
        {
            // Every instance records its runtime type name, which lets the receiving end identify
            // the message type.
            this.TypeDescription = this.GetType().FullName;
        }
        /// <summary>
        /// The operation returned a successful result.
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// The message text describing the result.
        /// </summary>
        public string MessageText { get; set; }
        /// <summary>
        /// A guid that correlates a call to this one.
        /// i.e. the guid was sent from the original call.
        /// </summary>
        public string CorrelationId { get; set; }
        /// <summary>
        /// An optional data payload.
        /// </summary>
        public string Payload { get; set; }
        /// <summary>
        /// Returns a loggable text version of this instance.
        /// </summary>
        /// <returns></returns>
        public override string AsLogText()
        {
            var sb = new StringBuilder(string.Empty);

            // Success is always logged. MessageText is logged only when it is not null, and
            // CorrelationId and Payload are never logged.
            sb.AppendLine(string.Format("Success={0}", this.Success));
            if (this.MessageText != null)
            {
                sb.AppendLine("MessageText=" + this.MessageText);
            }

            // Trim removes the trailing newline added by AppendLine.
            return sb.ToString().Trim();
        }
    }
}
