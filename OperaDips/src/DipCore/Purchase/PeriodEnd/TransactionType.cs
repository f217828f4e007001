/*
 * Declares eight single-letter purchase period-end transaction codes, explicitly valued 0 through
 * 7.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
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
}
