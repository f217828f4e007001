namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Sequences for modular add-on helpers
    /// </summary>
    public struct HelperSequences
    {
        /// <summary>
        /// Sequence within server commands with a company context AND a pending company commit
        /// </summary>
        public const string PostCompanyUpdate = "PostCompanyUpdate";

        /// <summary>
        /// Sequence within server commands with no company context AND a pending system database commit
        /// </summary>
        public const string PostSystemUpdate = "PostSystemUpdate";
    }
}
