namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Transaction type codes for extra fixed asset transaction rows, paired by member name with
    /// identifiers. Eight of the members match FixedAssetsTransactionTypeEnums in both name and
    /// number.
    /// </summary>
    public static class FixedAssetsTransactionsExtraTypeCodes
    {
        public const string Addition = "A";
        public const string DepreciationAllocation = "D";
        /// <summary>
        /// Code E here is DeprAllocationOnDisposedOrPrevYrAdj, while the transaction type codes
        /// call E DepAlloconDisposed; the two members have different enum numbers.
        /// </summary>
        public const string DeprAllocationOnDisposedOrPrevYrAdj = "E";
        public const string Renumber = "M";
        public const string Override = "O";
        public const string PeriodDepreciation = "P";
        public const string Revalue = "R";
        public const string Disposal = "S";
        public const string Transfer = "T";
        public const string PreviousYrAdj = "Y";
    }

    public enum FixedAssetsTransactionsExtraTypeEnums : ulong
    {
        Addition = 4974768877300962684,
        DepreciationAllocation = 7877738916547799106,
        DeprAllocationOnDisposedOrPrevYrAdj = 13834661441912051255,
        Renumber = 11079804701122315138,
        Override = 12092161861796407405,
        PeriodDepreciation = 12714437529596346209,
        Revalue = 3958240873707494257,
        Disposal = 11016116435936485445,
        Transfer = 10933098380490002537,
        /// <summary>
        /// PreviousYrAdj is code Y with a number of its own, not the PreviousYearsAdjustment
        /// number.
        /// </summary>
        PreviousYrAdj = 7733508590462254558,
        Unknown = 16785132881343879304
    }
}
