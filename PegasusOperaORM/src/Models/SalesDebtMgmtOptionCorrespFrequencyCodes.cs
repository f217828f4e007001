/*
 * Holds the correspondence frequency codes: D for ByDefinedDays, P for ByPeriod.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesDebtMgmtOptionCorrespFrequencyCodes
    {
        public const string ByDefinedDays = "D";
        public const string ByPeriod = "P";
    }
}
