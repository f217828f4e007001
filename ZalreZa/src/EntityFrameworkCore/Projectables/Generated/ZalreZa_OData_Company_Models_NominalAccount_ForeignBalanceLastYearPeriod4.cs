/*
 * Creates a NominalAccount-to-decimal expression whose body calls the static
 * OperaServiceHelper.PgfnFormatVal with ForeignBalanceLastYearPeriod4_INNER, CurrencyCode,
 * ForeignCurrencyDecimalPlaces defaulted to 0m, and the fixed 2m. Kept as an expression tree, the
 * call can be translated by a LINQ provider or compiled and invoked in memory.
 */
#nullable enable
#pragma warning disable CS0618 // Type or member is obsolete

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod4
    {
        /// <summary>
        /// Lookups use exact parameter type lists, so the overload of PgfnFormatVal taking
        /// (decimal, string, decimal, decimal) is the only one that matches. A missing member makes
        /// Expression.Call or Expression.Property throw ArgumentNullException here.
        /// </summary>
        static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
        {
            var __this__ = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalAccount), "this");
            // When ForeignCurrencyDecimalPlaces is null, Coalesce passes 0m in its place; a value
            // of 2 passes 2m unchanged.
            return global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>>(
                global::System.Linq.Expressions.Expression.Call(
                    null,
                    typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)])!,
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod4_INNER", [])!),
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])!),
                    global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])!), global::System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))),
                    global::System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))),
                 __this__);
        }
    }
}
