/*
 * Three read-only decimal codes, 0 to 2, for the adjustment method: no adjustment, SettDiscVAT
 * adjustment or general VAT adjustment.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesAccountsSlSdOvrAdjustmentMethodCodes
    {
        public static readonly decimal NoAdjustment = 0;
        public static readonly decimal SettDiscVATAdjustment = 1;
        public static readonly decimal GeneralVATAdjustment = 2;
    }
}
