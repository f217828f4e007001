/*
 * Serializable reply that carries a success flag, message text, correlation id and a string
 * payload, with its full type name stored in TypeDescription.
 */
using System.Text;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
    public class SimpleMessage : MessageBase
    {
        public SimpleMessage()
        {
            TypeDescription = GetType().FullName;
        }

        public bool Success { get; set; }
        public string? MessageText { get; set; }
        public string? CorrelationId { get; set; }

        public string? Payload { get; set; }

        /// <summary>
        /// Logs only Success and a non-null MessageText, and Trim drops the trailing newline.
        /// </summary>
        public override string AsLogText()
        {
            var res = new StringBuilder(string.Empty);
            res.AppendLine($"Success={Success}");
            if (MessageText != null) res.AppendLine($"MessageText={MessageText}");
            return res.ToString().Trim();
        }
    }
}
