using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Packs several messages into one, each part pairing a command name with a MessageBase
    /// payload; parts keep the order they were added.
    /// </summary>
    [Serializable]
    public class MultiPartMessage : MessageBase
    {
        /// <summary>
        /// The setter is private, so callers append through AddPart or the list itself but cannot
        /// replace the list.
        /// </summary>
        public List<Part> Parts { get; private set; }

        public MultiPartMessage()
        {
            TypeDescription = GetType().FullName;
            Parts = new List<Part>();
        }

        public void AddPart(string commandName, MessageBase details)
        {
            Parts.Add(new Part(commandName, details));
        }

        [Serializable]
        public struct Part
        {
            public string CommandName { get; set; }
            public MessageBase Details { get; set; }

            public Part(string commandName, MessageBase details)
            {
                CommandName = commandName;
                Details = details;
            }
        }
    }
}
