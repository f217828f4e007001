/*
 * Holds the transaction status letters; OrderLine is "A" and Actioned is "X", so codes do not
 * follow member initials.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPTransactionStatusCodes
    {
        public const string OrderLine = "A";
        public const string Deleted = "D";
        public const string Edited = "E";
        public const string Actioned = "X";
    }
}
