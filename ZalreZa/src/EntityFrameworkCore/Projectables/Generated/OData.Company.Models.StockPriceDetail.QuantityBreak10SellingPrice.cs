/*
 * Builds an expression tree over StockPriceDetail that passes QuantityBreak10SellingPric_INNER to
 * OperaServiceHelper.PgfnFormatVal, along with ForeignUnitDecimal or zero.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// Hidden from editor listings; the class is internal and its one method is private, so only
    /// reflection reaches it.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak10SellingPric
    {
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // A null ForeignUnitDecimal becomes 0 before the call, so null gives 0 while 3 gives
            // 3.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak10SellingPric_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
