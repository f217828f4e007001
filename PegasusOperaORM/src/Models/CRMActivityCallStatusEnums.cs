/*
 * Call status identifiers with no code class. Completed reuses the BOM work order Completed
 * number, so only the raw ulong values of the two are equal.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivityCallStatusEnums : ulong
    {
        Accepted = 13939510092840118840,
        Rejected = 1288612257879522259,
        Planned = 12083850619772651853,
        Travelling = 4219368030824882423,
        Working = 13090447764749131394,
        Completed = 3186745226787080711,
        Unknown = 16785132881343879304
    }
}
