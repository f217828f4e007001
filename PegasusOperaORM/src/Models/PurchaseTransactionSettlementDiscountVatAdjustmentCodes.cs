namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Constants for setting the Vat Adjustment field on the Purchase Transaction object
    /// </summary>
    public static class PurchaseTransactionSettlementDiscountVatAdjustmentCodes
    {
        /// <summary>
        /// No adjustment
        /// </summary>
        public const decimal NoAdjustment = 0;

        /// <summary>
        /// Settelement disccount Vat adjustment
        /// </summary>
        public const decimal SettDiscVATAdjustment = 1;

        /// <summary>
        /// General Vat adjustment
        /// </summary>
        public const decimal GeneralVATAdjustment = 2;
    }
}
