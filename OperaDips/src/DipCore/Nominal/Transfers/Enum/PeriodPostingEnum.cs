/*
 * Values run from 1 to 6 in time order, from previous year to future year.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum
{
    public enum PeriodPostingEnum
    {
        PreviousYear = 1,
        CurrentYearAndPreviousPeriod = 2,
        CurrentYearAndPeriod = 3,
        CurrentYearAndNextPeriod = 4,
        CurrentYearAndFuturePeriod = 5,
        FutureYear = 6
    }
}
