namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Class PayrollEmployeeP45StatusPreviousEmpCodes.
    /// </summary>
    public static class PayrollEmployeeP45StatusPreviousEmpCodes
    {
        /// <summary>
        /// The not provided
        /// </summary>
        public static readonly decimal NotProvided = 0;

        /// <summary>
        /// The provided
        /// </summary>
        public static readonly decimal Provided = 1;

        /// <summary>
        /// The required
        /// </summary>
        public static readonly decimal Required = 2;

        /// <summary>
        /// The previous pay
        /// </summary>
        public static readonly decimal PreviousPay = 3;
    }
}
