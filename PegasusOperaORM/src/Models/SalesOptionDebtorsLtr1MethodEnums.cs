/*
 * Lists the DebtorsLtr1 method states; ByPeriod shares its value with the correspondence frequency
 * enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesOptionDebtorsLtr1MethodEnums : ulong
    {
        ByPeriod = 4946764124956407632ul,
        ByDueDate = 15962728830245102269ul,
        Unknown = 16785132881343879304ul
    }
}
