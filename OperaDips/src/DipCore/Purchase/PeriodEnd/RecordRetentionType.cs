/*
 * Four retention choices: transactions, images, debtor history and creditor history.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public enum RecordRetentionType
    {
        RetainTransactions,
        RetainImages,
        DebtorHistory,
        CreditorHistory
    }
}
