namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Class PayrollEmployeeWk1Mth1TypePreviousEmpCodes.
    /// </summary>
    public static class PayrollEmployeeWk1Mth1TypePreviousEmpCodes
    {
        /// <summary>
        /// The w
        /// </summary>
        public static readonly decimal W = 0;

        /// <summary>
        /// The m
        /// </summary>
        public static readonly decimal M = 1;
    }
}
