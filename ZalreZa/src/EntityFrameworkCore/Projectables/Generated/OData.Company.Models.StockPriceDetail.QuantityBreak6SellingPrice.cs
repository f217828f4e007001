/*
 * Expresses QuantityBreak6SellingPrice through PgfnFormatVal over
 * QuantityBreak6SellingPrice_INNER, with ForeignUnitDecimal defaulting to zero when null.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// Marked EditorBrowsableState.Never; being internal with a private method, it is not called
    /// directly from normal code.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak6SellingPrice
    {
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // When ForeignUnitDecimal is null, zero is passed; for example, a value of 3 is passed
            // as 3.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak6SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
