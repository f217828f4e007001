/*
 * Maps between transaction periods and posting period flags. One method classifies a transaction's
 * year and period against the current year and period into a flag from 1 to 6. The other folds
 * such a flag into a four-way period category.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers
{
    public static class TransferUtil
    {
        public static int GetPostingPeriod(int postingPeriodFlag)
        {
            int val = 0;

            // Any flag below 3, including 0 and negatives, counts as prior; for example flag 1 or
            // 2 gives 1, and flag 5 or 6 gives 3.
            if (postingPeriodFlag == 3)
                val = 0; // Period - Normal

            else if (postingPeriodFlag < 3)
                val = 1; // Period - Prior

            else if (postingPeriodFlag == 4)
                val = 2; // Period - Next

            else if (postingPeriodFlag > 4)
                val = 3; // Period - Future

            return val;
        }

        public static int GetOpaPostingPeriodFlag(decimal yearOfTransaction, decimal periodOfTransaction, decimal currentYear, decimal currentPeriod)
        {
            int val = 0;

            // Checked first, so a prior-year transaction returns 1 whatever its period; years two
            // or more back match no branch and fall through to 3.
            if (yearOfTransaction == currentYear - 1)
                val = 1; // PriorYear

            else if (yearOfTransaction > currentYear)
                val = 6; // FutureYear

            else if ((yearOfTransaction == currentYear) && (periodOfTransaction == currentPeriod))
                val = 3; // Normal

            else if ((yearOfTransaction == currentYear) && (periodOfTransaction < currentPeriod))
                val = 2; // PriorPeriod

            else if ((yearOfTransaction == currentYear) && (periodOfTransaction == currentPeriod + 1))
                val = 4; // NextPeriod

            else if ((yearOfTransaction == currentYear) && (periodOfTransaction > currentPeriod))
                val = 5; // FuturePeriod

            else val = 3;

            return val;
        }
    }
}
