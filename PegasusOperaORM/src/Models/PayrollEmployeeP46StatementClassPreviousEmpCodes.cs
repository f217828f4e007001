namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Class PayrollEmployeeP46StatementClassPreviousEmpCodes.
    /// </summary>
    public static class PayrollEmployeeP46StatementClassPreviousEmpCodes
    {
        /// <summary>
        /// The a
        /// </summary>
        public static readonly decimal A = 0;

        /// <summary>
        /// The b
        /// </summary>
        public static readonly decimal B = 1;

        /// <summary>
        /// The c
        /// </summary>
        public static readonly decimal C = 2;
    }
}
