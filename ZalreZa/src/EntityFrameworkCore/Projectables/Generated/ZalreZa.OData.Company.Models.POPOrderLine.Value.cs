/*
 * Exposes, as an expression tree, the rule that derives a POPOrderLine's value by passing
 * Value_INNER through OperaServiceHelper.PgfnFormatVal.
 */
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_POPOrderLine_Value
    {
        /// <summary>
        /// Uses the same arguments as the price and discounted-value rules, with a null
        /// DecimalPlaces turned into 0.
        /// </summary>
        static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.POPOrderLine, decimal>> Expression()
        => (ZalreZa.OData.Company.Models.POPOrderLine @this) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(
            @this.Value_INNER, @"y", (@this.DecimalPlaces ?? 0), (decimal)2 
            );
    }
}
