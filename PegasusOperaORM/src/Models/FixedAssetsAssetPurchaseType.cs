namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Asset purchase type codes with matching ulong identifiers by member name. Each code is one
    /// upper-case letter, and HPorLeasePurchase uses H.
    /// </summary>
    public static class FixedAssetsAssetPurchaseTypeCodes
    {
        public const string CompanyOwned = "C";
        public const string FinanceLease = "F";
        public const string HPorLeasePurchase = "H";
        public const string OperatingLease = "L";
        public const string Other = "O";
    }

    public enum FixedAssetsAssetPurchaseTypeEnums : ulong
    {
        CompanyOwned = 4272113916472405850,
        FinanceLease = 8463789189787686270,
        HPorLeasePurchase = 16897993322757948022,
        OperatingLease = 2513876233262750158,
        /// <summary>
        /// Other uses O and has its own number, and only the enum adds Unknown.
        /// </summary>
        Other = 12921652793972756835,
        Unknown = 16785132881343879304
    }
}
