/*
 * Exposes, as an expression tree, the rule that derives a POPOrderLine's price by passing
 * Price_INNER through OperaServiceHelper.PgfnFormatVal.
 */
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_POPOrderLine_Price
    {
        /// <summary>
        /// If DecimalPlaces is null, 0 is passed in its place; the "y" flag and the 2 never vary.
        /// </summary>
        static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.POPOrderLine, decimal>> Expression()
        => (ZalreZa.OData.Company.Models.POPOrderLine @this) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(
            @this.Price_INNER, @"y", (@this.DecimalPlaces ?? 0), (decimal)2 
            );
    }
}
