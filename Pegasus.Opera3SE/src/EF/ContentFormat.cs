namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Canonical names for content formats
    /// </summary>
    public struct ContentFormat
    {
        /// <summary>
        /// These exact lowercase strings are the canonical names, so compare against them rather
        /// than retyping the literals.
        /// </summary>
        public const string Html = "html";
        public const string Pdf = "pdf";
        public const string File = "file";
        public const string Load = "load";
    }
}
