/*
 * Named decimal codes for nominal transactions: which period a posting went to relative to the
 * current one, and how it was rectified.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class NominalTransactionPeriodPostedToIndicatorCodes
    {
        /// <summary>
        /// Decimal constants, so they compare with decimal values without conversion.
        /// </summary>
        public const decimal CurrentPeriod = 0;

        public const decimal PriorPeriod = 1;

        public const decimal NextPeriod = 2;

        public const decimal MoreThanOnePeriodAdvance = 3;
    }

    public static class NominalTransactionRectificationCodes
    {
        public const decimal Standard = 0;

        public const decimal Rectified = 1;

        public const decimal Reversal = 2;

        public const decimal Reposting = 3;

        public const decimal Reanalysed = 4;
    }
}
