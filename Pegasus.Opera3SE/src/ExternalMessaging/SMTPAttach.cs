/*
 * Pairs attachment bytes with the file name that PrepareMessage gives the attachment.
 */
namespace Pegasus.Opera3SE.ExternalMessaging
{
    public struct SMTPAttach
    {
        public byte[] BinaryContent;
        public string DesiredFilename;

        public SMTPAttach(string filename, byte[] content)
        {
            DesiredFilename = filename;
            BinaryContent = content;
        }
    }
}
