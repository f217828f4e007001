/*
 * Holds named decimal codes for two sales option settings, so callers can compare stored values
 * against constants instead of bare numbers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;

public static class SalesOptionDebtorsLtr1MethodCodes
{
    public const decimal ByPeriod = 1m;
    public const decimal ByDueDate = 2m;
}

public static class SalesOptionSdVatAdjustmentMethodCodes
{
    public const decimal CreditNoteNA = 0m;
    public const decimal VATAdjustmentDisc = 1m;
}
