/*
 * Carries one piece of file content with its target file name, a group id, its part number and the
 * total part count; nothing here joins the pieces.
 */
using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class SplitFileMessage : MessageBase
    {
        public SplitFileMessage()
        {
            TypeDescription = GetType().FullName;
        }

        public string TargetFileName { get; set; }

        public string GroupId { get; set; }

        public byte[] PartContent { get; set; }

        public int PartNumber { get; set; }

        public int PartsCount { get; set; }
    }
}
