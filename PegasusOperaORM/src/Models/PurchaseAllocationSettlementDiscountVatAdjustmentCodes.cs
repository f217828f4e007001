/*
 * Declares three decimal constants, 0, 1 and 2, naming purchase allocation VAT adjustment codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseAllocationSettlementDiscountVatAdjustmentCodes
    {
        public const decimal NoAdjustment = 0;
        
        public const decimal SettDiscVATAdjustment = 1;

        public const decimal GeneralVATAdjustment = 2;
    }
}
