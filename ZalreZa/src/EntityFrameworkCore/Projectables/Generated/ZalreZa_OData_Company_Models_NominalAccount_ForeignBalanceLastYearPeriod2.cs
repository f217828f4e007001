/*
 * Produces a lambda from NominalAccount to decimal whose whole body is one static call to
 * OperaServiceHelper.PgfnFormatVal. The call is given ForeignBalanceLastYearPeriod2_INNER,
 * CurrencyCode, ForeignCurrencyDecimalPlaces (0m when null) and the constant 2m. Because the
 * result is an expression tree, a query provider can inspect the call instead of running it in
 * memory.
 */
#nullable enable
#pragma warning disable CS0618 // Type or member is obsolete

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// Hides the class from IntelliSense listings; it holds no state and only the one static
    /// method.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod2
    {
        /// <summary>
        /// Each member is found by its name and exact parameter types, and the ! only silences
        /// nullable warnings. If a name or signature changes, GetMethod returns null and the
        /// Expression factory call throws when this method runs, not at build time.
        /// </summary>
        static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
        {
            var __this__ = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalAccount), "this");
            return global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>>(
                global::System.Linq.Expressions.Expression.Call(
                    null,
                    typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)])!,
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod2_INNER", [])!),
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])!),
                    global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])!), global::System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))),
                    global::System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))),
                 __this__);
        }
    }
}
