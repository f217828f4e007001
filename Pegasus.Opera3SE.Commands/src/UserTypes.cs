namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Declared/expected caller context types (must show all possibles as a caller)
    /// </summary>
    public struct UserTypes
    {
        /// <summary>
        /// Used for public/sync message handler decorations, if unspecified or set to *, any caller user type is permitted/declared
        /// </summary>
        public const string All = "*";

        /// <summary>
        /// The Caller is a bespoke/unknown user type
        /// </summary>
        public const string OperaUser = "Opera";

        /// <summary>
        /// The Caller is operating in the Core server context (pegasus internal automatic communications)
        /// </summary>
        public const string Core = "Core";

        /// <summary>
        /// The Caller is operating in a LoSec application context
        /// </summary>
        public const string LoSec = "LoSec";

        /// <summary>
        /// The Caller is operating in a CIS context, either WinForms SE, or as the WpfUI client
        /// </summary>
        public const string CIS = "CIS";

        /// <summary>
        /// User type is Renletix
        /// </summary>
        public const string Renletix = "Renletix";

        /// <summary>
        /// User type is Data Connector
        /// </summary>
        public const string DataConnector = "Data";

        /// <summary>
        /// User type is multiple
        /// </summary>
        public const string RealAll = "#";
    }
}
