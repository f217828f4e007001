/*
 * Transaction line type identifiers whose numbers equal CashbookRecurringEntryTypeOfEntryEnums
 * member for member. BankTransfer's number differs from the Transfer number in
 * CashbookTypeTypeEnums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CashbookTransactionsLineTypeOfEntryEnums : ulong
    {
        NominalPayment = 9185325130243961986,
        NominalReceipt = 13834318859965725051,
        SalesRefund = 12223302000039645061,
        SalesReceipt = 2292591121413714042,
        PurchasePayment = 4601351189432614427,
        PurchaseRefund = 13772147623328522792,
        PayrollPayment = 2228375942377282597,
        BankTransfer = 17684985320257140763,
        Unknown = 16785132881343879304
    }
}
