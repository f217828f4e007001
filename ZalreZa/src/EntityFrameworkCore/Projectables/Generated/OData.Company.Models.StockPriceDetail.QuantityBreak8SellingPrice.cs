/*
 * Defines QuantityBreak8SellingPrice as one PgfnFormatVal call on
 * QuantityBreak8SellingPrice_INNER, passing ForeignUnitDecimal or zero.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_StockPriceDetail_QuantityBreak8SellingPrice
    {
        /// <summary>
        /// Each call builds the same Expression of Func over StockPriceDetail that yields a
        /// decimal.
        /// </summary>
        private static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.StockPriceDetail, decimal>> Expression()
        {
            // A null ForeignUnitDecimal turns into 0 before the helper runs; a value of 5 is
            // passed as 5, alongside "y" and 2.
            return @this => global::ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(@this.QuantityBreak8SellingPrice_INNER, @"y", ((decimal?)@this.ForeignUnitDecimal ?? (decimal)0), 2);
        }
    }
}
