namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Purchase Analysis Settlement Discount VAT Adjustment Codes
    /// </summary>
    public static class PurchaseAnalysisSettlementDiscountVatAdjustmentCodes
    {
        /// <summary>
        /// Codes are decimal constants, so they compare directly against decimal columns without
        /// conversion.
        /// </summary>
        public const decimal NoAdjustment = 0;

        /// <summary>
        /// Marks a VAT adjustment made for settlement discount.
        /// </summary>
        public const decimal SettDiscVATAdjustment = 1;

        public const decimal GeneralVATAdjustment = 2;
    }
}
