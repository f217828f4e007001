namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// List of Public message detail type names that can be used as filters in allowed sync/async command data
    /// </summary>
    public struct DetailTypes
    {
        /// <summary>
        /// Details is a MultiStringMessage
        /// </summary>
        public const string MultiStringMessage = "MultiStringMessage";

        /// <summary>
        /// Details is a NamedStringsMessage
        /// </summary>
        public const string NamedStringsMessage = "NamedStringsMessage";

        /// <summary>
        /// Details is a MultiPartMessage
        /// </summary>
        public const string MultiPartMessage = "MultiPartMessage";

        /// <summary>
        /// Details is a SimpleMessage
        /// </summary>
        public const string SimpleMessage = "SimpleMessage";

        /// <summary>
        /// Details is a ProgressMessage
        /// </summary>
        public const string ProgressMessage = "ProgressMessage";

        /// <summary>
        /// Details is a SplitFileMessage
        /// </summary>
        public const string SplitFileMessage = "SplitFileMessage";

        /// <summary>
        /// Details is a EmptyMessage
        /// </summary>
        public const string EmptyMessage = "EmptyMessage";

        /// <summary>
        /// Details is TidyCompanyMessage
        /// </summary>
        public const string TidyCompanyMessage = "TidyCompanyMessage";

        /// <summary>
        /// Details is UserRolesMessage
        /// </summary>
        public const string UserRolesMessage = "UserRolesMessage";

        /// <summary>
        /// Details is OperaSystemMessage
        /// </summary>
        public const string OperaSystemMessage = "OperaSystemMessage";
    }
}
