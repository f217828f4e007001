/*
 * Lists the allocation paid states; Alloc, Balance and Paid carry the same ulong values as in the
 * transaction paid indicator enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAllocationPaidIndicatorEnums : ulong
    {
        Alloc = 6491357267376297962ul,
        Balance = 15502060421263173785ul,
        Paid = 12346954940831891936ul,
        FinalReceipt = 11442317146789664676ul,
        Unknown = 16785132881343879304ul
    }
}
