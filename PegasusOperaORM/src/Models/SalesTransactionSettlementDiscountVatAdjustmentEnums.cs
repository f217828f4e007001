/*
 * Lists the settlement discount VAT adjustment states for transactions, with the same three values
 * as the allocation, analysis and history enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesTransactionSettlementDiscountVatAdjustmentEnums : ulong
    {
        NoAdjustment = 6578836419783620659ul,
        SettDiscVATAdjustment = 16935161710544567849ul,
        GeneralVATAdjustment = 8820007488406804689ul,
        Unknown = 16785132881343879304ul
    }
}
