/*
 * Holds one numbered part of a file upload: the group it belongs to, the destination file name,
 * the total part count and that part's bytes.
 */
namespace Pegasus.Opera3SE.IMS.Messages
{
    [System.Serializable]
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
