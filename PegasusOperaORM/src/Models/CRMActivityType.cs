/*
 * Holds decimal code constants for three activity type option sets (scheduling, costing and
 * charging), each in its own static class. Every set numbers its codes as consecutive whole values
 * starting at 1. Being const, the values are compiled into any code that uses them.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region CRMActivityTypeScheduling

    /// <summary>
    /// Scheduling codes run from 1 to 5.
    /// </summary>
    public static class CRMActivityTypeSchedulingOptionCodes
    {
        public const decimal NoSchedule = 1m;
        public const decimal Appointment = 2m;
        public const decimal Task = 3m;
        public const decimal MeetingAll = 4m;
        public const decimal MeetingInternal = 5m;
    }

    #endregion

    #region CRMActivityTypeCostingOption

    /// <summary>
    /// Costing codes run from 1 to 7.
    /// </summary>
    public static class CRMActivityTypeCostingOptionCodes
    {
        public const decimal NoCost = 1m;
        public const decimal FixedCost = 2m;
        public const decimal EmployeeDuration = 3m;
        public const decimal EmployeeDurationPlusFixed = 4m;
        public const decimal CostAtBilling = 5m;
        public const decimal CostPerTimesQuantity = 6m;
        public const decimal StockCostTimeQuantity = 7m;
    }

    #endregion

    #region CRMActivityTypeChargingOption

    /// <summary>
    /// Charging codes run from 1 to 12.
    /// </summary>
    public static class CRMActivityTypeChargingOptionCodes
    {
        public const decimal NotChargeable = 1m;
        public const decimal FixedCharge = 2m;
        public const decimal ChargedAtCost = 3m;
        public const decimal CostPlusPercent = 4m;
        public const decimal CostPlusFixedCharge = 5m;
        public const decimal RateTimesDuration = 6m;
        public const decimal SpecifiedAtBilling = 7m;
        /// <summary>
        /// Code 8 carries the name NOTUSED, yet the codes after it still continue from 9.
        /// </summary>
        public const decimal NOTUSED = 8m;
        public const decimal ChargePerTimeQty = 9m;
        public const decimal EmployeeChargeTimesDuration = 10m;
        public const decimal SellPriceTimeQty = 11m;
        public const decimal CustomerChargeTimesDuration = 12m;
    }

    #endregion
}
