/*
 * Lists the SdVatAdjustmentMethod states, CreditNoteNA and VATAdjustmentDisc, as ulong values,
 * plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesOptionSdVatAdjustmentMethodEnums : ulong
    {
        CreditNoteNA = 15531841397072120681ul,
        VATAdjustmentDisc = 40855162885605725ul,
        Unknown = 16785132881343879304ul
    }
}
