/*
 * Declares sales period-end enums: transaction codes explicitly valued 0 to 7, and retention kinds
 * implicitly numbered 0 to 3 in declared order.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public enum TransactionType
    {
        I = 0,
        C = 1,
        R = 2,
        F = 3,
        A = 4,
        D = 5,
        B = 6,
        P = 7
    }

    public enum RecordRetentionType
    {
        Sales,
        Credit,
        SalesHistory,
        Image
    }
}
