using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Cost Type-specific Costing Batch Detail codes.
    /// </summary>
    public static class CostingBatchDetailCostTypeCodes
    {
        /// <summary>
        /// Code for Cost Type 'Stock cost'
        /// </summary>
        public const decimal StockCost = 1;
        /// <summary>
        /// Code for Cost Type 'Labour cost'
        /// </summary>
        public const decimal LabourCost = 2;
        /// <summary>
        /// Code for Cost Type 'Narrative'
        /// </summary>
        public const decimal Narrative = 3;
        /// <summary>
        /// Code for Cost Type 'Direct Expense'
        /// </summary>
        public const decimal DirectExpenseCost = 4;
        /// <summary>
        /// Code for Cost Type 'Recharge Expense'
        /// </summary>
        public const decimal RechargeExpenseCost = 5;
        /// <summary>
        /// Code for Cost Type 'Contractor Cost'
        /// </summary>
        public const decimal ContractorCost = 6;
        /// <summary>
        /// Code for Cost Type 'Overhead'
        /// </summary>
        public const decimal OverheadCost = 7;
        /// <summary>
        /// Code for Cost Type 'Interim bill'
        /// </summary>
        public const decimal InterimBillingRevenue = 11;
        /// <summary>
        /// Code for Cost Type 'Final bill'
        /// </summary>
        public const decimal FinalBillingRevenue = 12;
        /// <summary>
        /// Code for Cost Type 'Retention'
        /// </summary>
        public const decimal RetentionRevenue = 13;
        /// <summary>
        /// Code for Cost Type 'Write off'
        /// </summary>
        public const decimal WriteUpOff = 21;
    }
}
