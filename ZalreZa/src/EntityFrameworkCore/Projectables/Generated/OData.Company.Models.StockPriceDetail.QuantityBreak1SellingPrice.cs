/*
 * Expresses QuantityBreak1SellingPrice as a PgfnFormatVal call on
 * QuantityBreak1SellingPrice_INNER, using ForeignUnitDecimal with zero as its fallback.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak1SellingPrice
    {
        /// <summary>
        /// The short type names resolve through the using directives to the same Expression of Func
        /// over StockPriceDetail used by the sibling classes.
        /// </summary>
        private static Expression<Func<StockPriceDetail, decimal>> Expression()
        {
            // The explicit cast and the plain ?? 0 yield the same tree shape: when
            // ForeignUnitDecimal is null, zero is passed instead.
            return (global::System.Linq.Expressions.Expression<Func<ZalreZa.OData.Company.Models.StockPriceDetail, decimal>>)((@this) => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak1SellingPrice_INNER, "y", (@this.ForeignUnitDecimal ?? 0), 2));
        }
    }
}
