/*
 * Holds the nominal transfer type letters; unlike the allocation and transaction codes, this set
 * adds Payment as P, while Refund stays F and Receipt stays R.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesNominalTransferTypeCodes
    {
        public const string Invoice = "I";
        public const string CreditNote = "C";
        public const string Adjust = "A";
        public const string Receipt = "R";
        public const string Discount = "D";
        public const string Payment = "P";
        public const string Refund = "F";
        public const string BroughtForward = "B";
    }
}
