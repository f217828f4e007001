/*
 * Maps ledger sources to single-letter codes and ulong identifiers by shared member name. Payroll
 * uses W, not P, because P belongs to Purchase.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class CashbookNominalTransferSourceCodes
    {
        public const string CashBook = "A";
        public const string Purchase = "P";
        public const string Sales = "S";
        public const string Payroll = "W";
    }

    public enum CashbookNominalTransferSourceEnums : ulong
    {
        /// <summary>
        /// The CashBook, Purchase, Sales and Payroll numbers equal the same members of
        /// NominalTransactionTransTypeEnums.
        /// </summary>
        CashBook = 14180055113006557702,
        Purchase = 5862956649763092086,
        Sales = 13094416781070565137,
        Payroll = 6841592945216301944,
        Unknown = 16785132881343879304
    }
}
