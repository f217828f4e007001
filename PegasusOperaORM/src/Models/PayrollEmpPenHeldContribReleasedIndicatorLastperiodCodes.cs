/*
 * Decimal codes 0, 1 and 2 for the last-period held-contribution release state: not yet released,
 * released, or not to be released.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollEmpPenHeldContribReleasedIndicatorLastperiodCodes
    {
        public const decimal NotYetReleased = 0;
        public const decimal HasBeenReleased = 1;
        public const decimal NotToBeReleased = 2;
    }
}
