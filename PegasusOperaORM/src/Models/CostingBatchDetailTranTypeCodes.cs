using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Transaction Type-specific Costing Batch Detail codes.
    /// </summary>
    public static class CostingBatchDetailTranTypeCodes
    {
        /// <summary>
        /// Code for Transaction Type 'Brought forward'
        /// </summary>
        public const decimal BroughtForward = 1;
        /// <summary>
        /// Code for Transaction Type 'Purchase cost'
        /// </summary>
        public const decimal Purchase = 2;
        /// <summary>
        /// Code for Transaction Type 'Labour cost'
        /// </summary>
        public const decimal Labour = 3;
        /// <summary>
        /// Code for Transaction Type 'General cost'
        /// </summary>
        public const decimal GeneralCost = 4;
        /// <summary>
        /// Code for Transaction Type 'Invoice'
        /// </summary>
        public const decimal Invoice = 5;
        /// <summary>
        /// Code for Transaction Type 'Commitment'
        /// </summary>
        public const decimal Commitment = 6;
    }
}
