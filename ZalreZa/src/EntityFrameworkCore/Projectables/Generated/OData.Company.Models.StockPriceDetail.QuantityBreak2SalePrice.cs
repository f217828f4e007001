/*
 * Maps a StockPriceDetail to PgfnFormatVal applied to QuantityBreak2SalePrice_INNER, "y",
 * ForeignUnitDecimal or zero, and 2.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak2SalePrice
    {
        /// <summary>
        /// The lambda is kept as data, so it can be inspected or translated, not only compiled and
        /// invoked.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // Only ForeignUnitDecimal gets a fallback; for example, a null value is sent as 0 and
            // 2.5 is sent unchanged.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak2SalePrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
