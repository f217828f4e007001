/*
 * Computes QuantityBreak3SalePrice by feeding QuantityBreak3SalePrice_INNER to PgfnFormatVal, with
 * ForeignUnitDecimal defaulting to zero.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak3SalePrice
    {
        /// <summary>
        /// An Expression of Func is returned so the body stays a readable tree of member accesses
        /// and a method call.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // The ?? operator turns a null ForeignUnitDecimal into zero, so the helper never
            // receives null for that argument.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak3SalePrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
