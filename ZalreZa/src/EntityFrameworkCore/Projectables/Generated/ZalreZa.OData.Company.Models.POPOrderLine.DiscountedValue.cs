/*
 * Exposes the rule that maps a POPOrderLine to its discounted value as an expression tree, which a
 * LINQ provider can inspect rather than run as compiled code.
 */
using System;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_POPOrderLine_DiscountedValue
    {
        /// <summary>
        /// A null DecimalPlaces is passed on as 0, while the "y" flag and the 2 are the same for
        /// every line.
        /// </summary>
        static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.POPOrderLine, decimal>> Expression()
        => (ZalreZa.OData.Company.Models.POPOrderLine @this) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(
            @this.DiscountedValue_INNER, @"y", (@this.DecimalPlaces ?? 0), (decimal)2 
            );
    }
}
