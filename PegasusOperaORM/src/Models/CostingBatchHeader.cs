namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Costing batch header record status type codes
    /// </summary>
    public static class CostingBatchHeaderStatusCodes
    {
        /// <summary>
        /// Code for 'Posted' status
        /// </summary>
        public const decimal Posted = 1;
        /// <summary>
        /// Code for 'On Hold' status
        /// </summary>
        public const decimal OnHold = 2;
        /// <summary>
        /// Code for 'Unbalanced' status
        /// </summary>
        public const decimal Unbalanced = 3;
        /// <summary>
        /// Code for 'Cancelled' status
        /// </summary>
        public const decimal Cancelled = 4;
    }
    /// <summary>
    /// Costing batch header type codes
    /// </summary>
    public static class CostingBatchHeaderTypeCodes
    {
        /// <summary>
        /// Code for 'General' batch type
        /// </summary>
        public const decimal General = 1;
        /// <summary>
        /// Code for 'Timesheet' batch type
        /// </summary>
        public const decimal Timesheet = 2;
    }
    /// <summary>
    /// Costing batch header total type codes
    /// </summary>
    public static class CostingBatchHeaderTotalTypeCodes
    {
        /// <summary>
        /// Code for 'By Unit' total type
        /// </summary>
        public const decimal Unit = 1;
        /// <summary>
        /// Code for 'By Value' total type
        /// </summary>
        public const decimal Value = 2;
    }
}
