/*
 * Defines QuantityBreak4SalePrice as PgfnFormatVal over QuantityBreak4SalePrice_INNER, passing
 * "y", ForeignUnitDecimal or zero, and 2.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak4SalePrice
    {
        /// <summary>
        /// Returned as an expression tree, so callers can compose it into larger queries.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // If ForeignUnitDecimal is null, the coalesce supplies 0, keeping the argument a plain
            // decimal for the helper.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak4SalePrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
