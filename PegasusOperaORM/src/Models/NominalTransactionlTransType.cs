namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Source codes and identifiers identical to NominalTransactionTransTypeCodes and its enum.
    /// Payroll is W and CashBook is A, so a member's initial does not always give its code.
    /// </summary>
    public static class NominalTransactionlTransTypeCodes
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

    public enum NominalTransactionlTransTypeEnums : ulong
    {
        CashBook = 14180055113006557702,
        BroughtForward = 3183010989057632200,
        /// <summary>
        /// Stock (C) has its own number and appears in no other enum here.
        /// </summary>
        Stock = 16335157653040778791,
        Asset = 8719238152822581542,
        Journal = 15329754649416051563,
        Purchase = 5862956649763092086,
        Sales = 13094416781070565137,
        Payroll = 6841592945216301944,
        Unknown = 16785132881343879304
    }
}
