/*
 * Builds an expression tree that maps a NominalAccount to the decimal returned by the static
 * OperaServiceHelper.PgfnFormatVal. The call is given ForeignBalanceLastYearPeriod1_INNER,
 * CurrencyCode, ForeignCurrencyDecimalPlaces and a fixed 2m. The method returns a tree rather than
 * a delegate, so a LINQ provider can read the call and translate it.
 */
#nullable enable
#pragma warning disable CS0618 // Type or member is obsolete

namespace EntityFrameworkCore.Projectables.Generated
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod1
    {
        static global::System.Linq.Expressions.Expression<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
        {
            // This one parameter object is both the lambda's parameter and the target of every
            // property read; a second Parameter call would leave the body using a variable the
            // lambda never declares.
            var __this__ = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalAccount), "this");
            // Coalesce turns null decimal places into 0m, so an account with none set passes 0m
            // and one holding 3 passes 3m.
            return global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::ZalreZa.OData.Company.Models.NominalAccount, decimal>>(
                global::System.Linq.Expressions.Expression.Call(
                    null,
                    typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)])!,
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod1_INNER", [])!),
                    global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])!),
                    global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(__this__, typeof(global::ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])!), global::System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))),
                    global::System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))),
                 __this__);
        }
    }
}
