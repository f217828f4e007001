/*
 * Decimal codes choosing which VAT adjustment, if any, the tolerance check applies, with zero
 * meaning none.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseOptionVatToleranceCheckCodes
    {
        public const decimal NoAdjustment = 0;
        public const decimal SettDiscVATAdjustment = 1;
        public const decimal GeneralVATAdjustment = 2;
    }
}
