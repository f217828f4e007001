/*
 * Names the decimal codes 0, 1 and 2 for the kinds of VAT adjustment as compile-time constants.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Const values are copied into calling assemblies at compile time, so changing one means
    /// rebuilding its callers.
    /// </summary>
    public static class SystemVatDataCollectionSettlementDiscountVatAdjustmentCodes
    {
        public const decimal NoAdjustment = 0M;
        public const decimal SettDiscVATAdjustment = 1M;
        public const decimal GeneralVATAdjustment = 2M;
    }
}
