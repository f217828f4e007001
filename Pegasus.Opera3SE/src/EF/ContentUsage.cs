namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Usage of the content of this resource
    /// </summary>
    public struct ContentUsage
    {
        /// <summary>
        /// Single-letter codes that mark whether the content is the body or an attachment.
        /// </summary>
        public const string Body = "B";
        public const string Attachment = "A";
    }
}
