/*
 * Decimal codes 0, 1 and 2 for this period's held-contribution release state, with the same values
 * and meanings as the last-period codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollEmpPenHeldContribReleasedIndicatorThisPeriodCodes
    {
        public const decimal NotYetReleased = 0;
        public const decimal HasBeenReleased = 1;
        public const decimal NotToBeReleased = 2;
    }
}
