namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Nominal account class codes paired with identifiers by member name. CapAndRes uses C, which
    /// in other code classes here means Credit or Stock.
    /// </summary>
    public static class NominalTypeClassCodes
    {
        public const string Asset = "A";
        public const string CapAndRes = "C";
        public const string Expense = "E";
        /// <summary>
        /// FixedAsset (F) has a different number from Asset (A).
        /// </summary>
        public const string FixedAsset = "F";
        public const string Income = "I";
        public const string Liability = "L";
    }

    public enum NominalTypeClassEnums : ulong
    {
        Asset = 8719238152822581542,
        CapAndRes = 14179934038032667218,
        Expense = 2836308139518522491,
        FixedAsset = 3754599198937104029,
        Income = 11293168421896718367,
        Liability = 7396064373804268472,
        Unknown = 16785132881343879304
    }
}
