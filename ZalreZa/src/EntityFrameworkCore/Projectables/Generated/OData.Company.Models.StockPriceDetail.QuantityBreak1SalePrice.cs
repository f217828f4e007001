/*
 * Turns QuantityBreak1SalePrice_INNER into a decimal by calling PgfnFormatVal with "y", a
 * foreign-unit count defaulting to zero, and 2.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak1SalePrice
    {
        /// <summary>
        /// Returned as an Expression rather than a Func, so a query provider can read the call
        /// instead of running compiled code.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // The cast to decimal? lets ?? apply, so a missing ForeignUnitDecimal is sent as zero.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak1SalePrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
