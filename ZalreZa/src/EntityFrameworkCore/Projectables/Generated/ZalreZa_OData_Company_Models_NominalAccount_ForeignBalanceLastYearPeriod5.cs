/*
 * Builds, for a NominalAccount, an expression tree returning the decimal from the static
 * OperaServiceHelper.PgfnFormatVal. The call is given ForeignBalanceLastYearPeriod5_INNER,
 * CurrencyCode, ForeignCurrencyDecimalPlaces (0m if null) and a constant 2m. The tree form lets a
 * query provider see the single static call and the three property reads it depends on.
 */
#nullable enable
#pragma warning disable CS0618 // Type or member is obsolete

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod5
    {
        /// <summary>
        /// The ! after each GetMethod only quiets nullable analysis. A renamed property or a
        /// changed helper signature still yields null there, and the Expression factory call then
        /// throws when this method is invoked.
        /// </summary>
        static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
        {
            var __this__ = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalAccount), "this");
            // The lambda's parameter list holds the same __this__ object used in the body; with a
            // different instance, the body's property reads would point at an undeclared variable.
            // Null decimal places reach the call as 0m.
            return global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>>(
                global::System.Linq.Expressions.Expression.Call(
                    null,
                    typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)])!,
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod5_INNER", [])!),
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])!),
                    global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])!), global::System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))),
                    global::System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))),
                 __this__);
        }
    }
}
