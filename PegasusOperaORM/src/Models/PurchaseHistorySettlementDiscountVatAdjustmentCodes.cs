/*
 * Defines three decimal constants, 0 to 2, that name the possible ph_discvatadj values.
 */
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable DuplicatedCode

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// ph_discvatadj codes
    /// </summary>
    public static class PurchaseHistorySettlementDiscountVatAdjustmentCodes
    {
        /// <summary>
        /// Declared as decimal, these compare directly with decimal values without a cast.
        /// </summary>
        public const decimal NoAdjustment = 0;
        public const decimal SettDiscVATAdjustment = 1;
        public const decimal GeneralVATAdjustment = 2;
    }
}
