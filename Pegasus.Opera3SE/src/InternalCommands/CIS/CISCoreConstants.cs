namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Values that mark a CIS caller
    /// </summary>
    internal static class CISCoreConstants
    {
        /// <summary>
        /// The user type a CIS session joins with
        /// </summary>
        internal const string USER_TYPE = "CIS";
    }
}
