namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Status codes for a tax-year record: 0 means unrevised, 1 means revised but not yet in an
    /// FPS, and 2 means revised and sent.
    /// </summary>
    public static class PayrollEeMainArchiveTaxYearRevisedCodes
    {
        /// <summary>
        /// Not revised
        /// </summary>
        public const decimal NotRevised = 0;

        /// <summary>
        /// Revised but not in FPS
        /// </summary>
        public const decimal RevisedNotInFPS = 1;

        /// <summary>
        /// Revised and in FPS
        /// </summary>
        public const decimal RevisedAndInFPS = 2;
    }
}
