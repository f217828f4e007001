/*
 * Named decimal constants for two separate sets of work-in-progress type codes, one for cost and
 * revenue lines and one for transaction kinds; the classes hold no state and serve only as named
 * values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;

using System.ComponentModel.DataAnnotations;       //Needed for declarations in  [Required], [Display() Etc
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// The values are not contiguous (1 to 7, then 11 to 13, then 21), so code must not treat them
    /// as one range or use them to index an array.
    /// </summary>
    public static class CostingWorkInProgresCostTypeCodes
    {
        public const decimal StockCost = 1m;
        public const decimal LabourCost = 2m;
        public const decimal Narrative = 3m;
        public const decimal DirectExpenseCost = 4m;
        public const decimal RechargeExpenseCost = 5m;
        public const decimal ContractorCost = 6m;
        public const decimal OverheadCost = 7m;
        public const decimal InterimBillingRevenue = 11m;
        public const decimal FinalBillingRevenue = 12m;
        public const decimal RetentionRevenue = 13m;
        public const decimal WriteUpOff = 21m;
    }

    /// <summary>
    /// The values run from 1 to 6 without gaps. Because they are const, their values are copied
    /// into calling assemblies at compile time, so changing one means rebuilding the code that uses
    /// it.
    /// </summary>
    public static class CostingWorkInProgresTransTypeCodes
    {
        public const decimal BroughtForward = 1m;
        public const decimal Purchase = 2m;
        public const decimal Labour = 3m;
        public const decimal GeneralCost = 4m;
        public const decimal Invoice = 5m;
        public const decimal Commitment = 6m;
    }
}
