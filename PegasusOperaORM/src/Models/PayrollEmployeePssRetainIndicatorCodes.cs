namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Class PayrollEmployeePssRetainIndicatorCodes.
    /// </summary>
    public static class PayrollEmployeePssRetainIndicatorCodes
    {
        /// <summary>
        /// The retain until current year end
        /// </summary>
        public static readonly decimal RetainUntilCurrentYearEnd = 0;

        /// <summary>
        /// The retain past year end for no of periods in set options
        /// </summary>
        public static readonly decimal RetainPastYearEndForNoOfPeriodsInSetOptions = 1;

        /// <summary>
        /// The retain indefinitely
        /// </summary>
        public static readonly decimal RetainIndefinitely = 2;
    }
}
