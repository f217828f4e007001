namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Budget method codes with matching identifiers by member name. BudgetPrior uses B and
    /// RevisedPrior uses R.
    /// </summary>
    public static class NominalBudgetMethodCodes
    {
        public const string Actual = "A";
        public const string BudgetPrior = "B";
        public const string Factored = "F";
        public const string Manual = "M";
        public const string RevisedPrior = "R";
    }

    public enum NominalBudgetMethodEnums : ulong
    {
        Actual = 10888496855430954197,
        BudgetPrior = 2269871758658778202,
        Factored = 12245837340999773261,
        /// <summary>
        /// Manual shares its number with the Manual depreciation method members.
        /// </summary>
        Manual = 4290855806923291361,
        RevisedPrior = 7859681883012368606,
        Unknown = 16785132881343879304
    }
}
