namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// State values are stored as integers in the state field; only 1 and 2 are defined here.
    /// </summary>
    internal static class RecordStates
    {
        /// <summary>
        /// Name of the field used to store state on company tables which support the Deleted state.
        /// </summary>
        public const string StateField = "state";

        /// <summary>
        /// Active/Unmarked record identifier which applies to records in seqforms and ASPtabs databases.
        /// </summary>
        public const int Active = 1;

        /// <summary>
        /// Deleted record identifier which applies to records in seqforms and ASPtabs databases.
        /// </summary>
        public const int Deleted = 2;
    }
}
