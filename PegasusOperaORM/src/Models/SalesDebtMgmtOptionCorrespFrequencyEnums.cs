/*
 * Lists the correspondence frequency states; ByPeriod uses the same value as ByPeriod in the
 * DebtorsLtr1 method enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesDebtMgmtOptionCorrespFrequencyEnums : ulong
    {
        ByDefinedDays = 15318684293757944256ul,
        ByPeriod = 4946764124956407632ul,
        Unknown = 16785132881343879304ul
    }
}
