/*
 * Holds the decimal codes 0, 1 and 2 for an employment allowance indicator, so stored values can
 * be compared against named constants.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollCoOnlineFilingEmploymentAllowanceIndicatorCodes
    {
        public const decimal DontInformQUASALIX = 0;
        public const decimal EmployerHasStartedClaimingEmploymentAllowance = 1;
        public const decimal EmployerIsNotOrIsNoLongerClaimingEmploymentAllowance = 2;
    }
}
