namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Nominal transaction source codes paired with identifiers by member name. CashBook is A,
    /// Stock is C and Asset is F, so a member's initial is not always its code.
    /// </summary>
    public static class NominalTransactionTransTypeCodes
    {
        public const string CashBook = "A";
        public const string BroughtForward = "B";
        public const string Stock = "C";
        public const string Asset = "F";
        public const string Journal = "J";
        public const string Purchase = "P";
        public const string Sales = "S";
        public const string Payroll = "W";
    }

    public enum NominalTransactionTransTypeEnums : ulong
    {
        CashBook = 14180055113006557702,
        BroughtForward = 3183010989057632200,
        Stock = 16335157653040778791,
        /// <summary>
        /// Asset shares its number with NominalTypeClassEnums.Asset, whose code is A, not F.
        /// </summary>
        Asset = 8719238152822581542,
        Journal = 15329754649416051563,
        Purchase = 5862956649763092086,
        Sales = 13094416781070565137,
        Payroll = 6841592945216301944,
        Unknown = 16785132881343879304
    }
}
