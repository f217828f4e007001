namespace Pegasus.Opera3SE.Data.OperaORM.Core
{

    /// <summary>
    /// Class of WasDelete codes, for use in searching with Cache and Dictionary </summary>
    public static class RecordStatusCodes
    {
        /// <summary>
        /// These are short values stored in the database. RecordStatusTypes uses different numbers,
        /// so the two cannot be cast into each other.
        /// </summary>
        public const short Active = 1;
        public const short Deleted = 2;
        public const short Transaction = 3;
    }

    /// <summary>
    /// Enum of referenced WasDelete codes, for use in searching with Cache and Dictionary </summary>
    public enum RecordStatusTypes
    {
        /// <summary>
        /// Spaced values that do not equal the stored codes. UnknownType has no stored code.
        /// </summary>
        Active = 10,
        Deleted = 20,
        Transaction = 30,
        UnknownType = 40,
        // Set by the OperaDips consolidation on an account it reinstates (part 023); no stored code.
        AccountOnly = 50,
    }

}
