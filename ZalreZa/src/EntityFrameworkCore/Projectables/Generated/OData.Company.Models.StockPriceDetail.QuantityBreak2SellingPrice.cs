/*
 * Supplies the expression for QuantityBreak2SellingPrice: the inner price goes through
 * PgfnFormatVal, with ForeignUnitDecimal replaced by zero when null.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// EditorBrowsableState.Never keeps this internal class out of completion lists.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak2SellingPrice
    {
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // With ForeignUnitDecimal null, the call receives 0; with 4, it receives 4; "y" and 2
            // are fixed.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak2SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
