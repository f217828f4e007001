namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Transaction type codes, one upper-case letter each, paired by member name with ulong
    /// identifiers. The FixedAssetsTransactionsExtraType pair uses the same letters but names E and
    /// Y differently, and those two members carry different numbers there.
    /// </summary>
    public static class FixedAssetsTransactionTypeCodes
    {
        public const string Addition = "A";
        public const string DepreciationAllocation = "D";
        public const string DepAlloconDisposed = "E";
        public const string Renumber = "M";
        public const string Override = "O";
        public const string PeriodDepreciation = "P";
        public const string Revalue = "R";
        public const string Disposal = "S";
        public const string Transfer = "T";
        public const string PreviousYearsAdjustment = "Y";
    }

    public enum FixedAssetsTransactionTypeEnums : ulong
    {
        Addition = 4974768877300962684,
        DepreciationAllocation = 7877738916547799106,
        /// <summary>
        /// DepAlloconDisposed is code E. Its number differs from that of
        /// DeprAllocationOnDisposedOrPrevYrAdj, which is the E member of the extra type enum.
        /// </summary>
        DepAlloconDisposed = 14910050887125129534,
        Renumber = 11079804701122315138,
        Override = 12092161861796407405,
        PeriodDepreciation = 12714437529596346209,
        Revalue = 3958240873707494257,
        Disposal = 11016116435936485445,
        /// <summary>
        /// Transfer reuses the CashbookTypeTypeEnums.Transfer number.
        /// </summary>
        Transfer = 10933098380490002537,
        PreviousYearsAdjustment = 6813704934850868871,
        Unknown = 16785132881343879304
    }
}
