/*
 * Holds three Decimal codes, 0, 1 and 2, naming the kinds of VAT adjustment on a sales allocation.
 */
using System;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The values are static readonly rather than const, so they cannot be used as switch case
    /// labels.
    /// </summary>
    public static class SalesAllocationSettlementDiscountVatAdjustmentCodes
    {
        public static readonly Decimal NoAdjustment = System.Decimal.Zero;
        public static readonly Decimal SettDiscVATAdjustment = System.Decimal.One;
        public static readonly Decimal GeneralVATAdjustment = new Decimal(2);
    }
}
