/*
 * Exposes three read-only decimal code values, 0, 1 and 2, through a static class.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesHistorySettlementDiscountVatAdjustmentCodes
    {
        /// <summary>
        /// An unset decimal field defaults to zero, so it compares equal to this code.
        /// </summary>
        public static readonly decimal NoAdjustment = 0;

        public static readonly decimal SettDiscVATAdjustment = 1M;

        public static readonly decimal GeneralVATAdjustment = 2M;
    }
}
