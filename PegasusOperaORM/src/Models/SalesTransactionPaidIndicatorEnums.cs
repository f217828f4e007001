/*
 * Lists the transaction paid states; Alloc, Balance and Paid equal the allocation paid indicator
 * values, while NotPaid's value appears in no other enum here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesTransactionPaidIndicatorEnums : ulong
    {
        NotPaid = 7328803452503262784ul,
        Alloc = 6491357267376297962ul,
        Balance = 15502060421263173785ul,
        Paid = 12346954940831891936ul,
        Unknown = 16785132881343879304ul
    }
}
