/*
 * Lists the adjustment method states; the three named values exactly match those of the settlement
 * discount VAT adjustment enums here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAccountsSlSdOvrAdjustmentMethodEnums : ulong
    {
        NoAdjustment = 6578836419783620659ul,
        SettDiscVATAdjustment = 16935161710544567849ul,
        GeneralVATAdjustment = 8820007488406804689ul,
        Unknown = 16785132881343879304ul
    }
}
