/*
 * Holds the transaction paid indicator codes; NotPaid comes first, followed by A, B and P.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesTransactionPaidIndicatorCodes
    {
        public const string NotPaid = "";
        public const string Alloc = "A";
        public const string Balance = "B";
        public const string Paid = "P";
    }
}
