/*
 * Produces the QuantityBreak9SellingPrice expression, sending QuantityBreak9SellingPrice_INNER
 * through PgfnFormatVal with ForeignUnitDecimal falling back to zero.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak9SellingPrice
    {
        /// <summary>
        /// Kept as an expression tree so the call and property reads stay inspectable rather than
        /// opaque compiled code.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // The coalesce covers the null case: ForeignUnitDecimal null sends 0, and 8 sends 8,
            // with "y" and 2 fixed.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak9SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
