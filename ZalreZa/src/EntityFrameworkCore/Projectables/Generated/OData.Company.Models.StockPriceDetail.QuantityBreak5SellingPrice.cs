/*
 * Builds the QuantityBreak5SellingPrice expression, routing QuantityBreak5SellingPrice_INNER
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
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak5SellingPrice
    {
        /// <summary>
        /// Because this is an Expression rather than a delegate, the body can be examined before
        /// any evaluation.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // Here null ForeignUnitDecimal becomes 0 and 2 stays 2, while "y" and 2 pass through
            // as literals.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak5SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
