/*
 * Holds five decimal codes, 1 to 5, that rank how far purchase-order lines must be matched, from
 * NoCheck up to FullyMatched; the class has no logic.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseAccountsPlPoMatchingCodes
    {
        public const decimal NoCheck = 1m;
        public const decimal AtLeast1LinePartMatched = 2m;
        public const decimal AtLeast1LineFullyMatched = 3m;
        public const decimal AllLinesAtLeastPartMatched = 4m;
        public const decimal FullyMatched = 5m;
    }
}
