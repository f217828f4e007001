/*
 * Returns an expression tree that, for one NominalAccount, calls the static
 * OperaServiceHelper.PgfnFormatVal with ForeignBalanceLastYearPeriod3_INNER, CurrencyCode,
 * ForeignCurrencyDecimalPlaces and 2m. A null decimal-places value is replaced with 0m before the
 * call. Each call builds a new tree through reflection lookups on the model and helper types.
 */
#nullable enable
#pragma warning disable CS0618 // Type or member is obsolete

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod3
    {
        static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
        {
            // The name "this" only labels the tree's parameter; every Expression.Property below
            // reads from this same instance.
            var __this__ = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalAccount), "this");
            // Arguments must follow the order PgfnFormatVal(decimal, string, decimal, decimal)
            // used in the lookup. Swapping two of the same type, such as the balance and the
            // decimal places, would still build but pass the wrong values.
            return global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>>(
                global::System.Linq.Expressions.Expression.Call(
                    null,
                    typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)])!,
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod3_INNER", [])!),
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])!),
                    global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])!), global::System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))),
                    global::System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))),
                 __this__);
        }
    }
}
