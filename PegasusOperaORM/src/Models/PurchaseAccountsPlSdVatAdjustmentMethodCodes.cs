/*
 * Holds two named decimal constants, 0 for credit note and 1 for VAT adjustment, as method codes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseAccountsPlSdVatAdjustmentMethodCodes
    {
        public const decimal CreditNote = 0m;
        public const decimal VATAdjustment = 1m;
    }
}
