namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Processing status values for a message
    /// </summary>
    public struct MessageStatus
    {
        /// <summary>
        /// Status codes are single characters, and every code must stay distinct from the others.
        /// </summary>
        public const string Transform = "T";
        public const string Ready = "R";
        public const string Passed = "P";
        public const string Failed = "F";
        public const string Cancelled = "C";
    }
}
