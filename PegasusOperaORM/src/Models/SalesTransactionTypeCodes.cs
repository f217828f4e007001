/*
 * Holds the transaction type letters, one each; Receipt is R and Refund is F, so a letter is not
 * always its name's initial.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesTransactionTypeCodes
    {
        public const string Invoice = "I";
        public const string CreditNote = "C";
        public const string Adjust = "A";
        public const string Receipt = "R";
        public const string Discount = "D";
        public const string Refund = "F";
        public const string BroughtForward = "B";
    }
}
