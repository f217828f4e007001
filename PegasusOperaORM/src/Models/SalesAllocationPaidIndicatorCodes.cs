/*
 * Holds the paid indicator codes for allocations: A, B, P, and F for FinalReceipt.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesAllocationPaidIndicatorCodes
    {
        public const string Alloc = "A";
        public const string Balance = "B";
        public const string Paid = "P";
        public const string FinalReceipt = "F";
    }
}
