/*
 * Describes QuantityBreak4SellingPrice as PgfnFormatVal applied to its inner price, with a
 * foreign-unit decimal that defaults to zero.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// The attribute hides this internal class from editor suggestions, and its only member is
    /// private.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak4SellingPrice
    {
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // For ForeignUnitDecimal values null and 6, the helper's third argument is 0 and 6
            // respectively.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak4SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
