namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Employment allowance indicator identifiers. DontInformQUASALIX is its own value, not the absence
    /// of one.
    /// </summary>
    public enum PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums : ulong
    {
        DontInformQUASALIX = 15200420280928685572,
        EmployerHasStartedClaimingEmploymentAllowance = 14255871223745348267,
        EmployerIsNotOrIsNoLongerClaimingEmploymentAllowance = 5643418545834954609,
        Unknown = 16785132881343879304
    }
}
