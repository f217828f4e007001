/*
 * Describes, as an expression tree, how a stock item's next price value is derived:
 * OperaServiceHelper.PgfnFormatVal receives NextPrice_INNER, the stock profile code, the profile's
 * decimal places and a fixed 2M. A provider can inspect or translate this tree instead of
 * executing it. Written as C#, it reads "this => PgfnFormatVal(this.NextPrice_INNER,
 * this.StockProfileMinimal?.StockProfileCode ?? "",
 * (decimal?)this.StockProfileMinimal?.PDecimalPlaces ?? 1M, 2M)", with the null-conditional reads
 * spelled out as explicit conditionals.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// Kept out of editor completion lists and made static, since it carries no state and only
    /// exposes the tree factory.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_StockItem_NextPrice
    {
        /// <summary>
        /// No access modifier means private, so only reflection can invoke it. Every call
        /// constructs a fresh tree, and nothing is cached here.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>> Expression()
        {
            // Shared by the parameter list and all property reads. Creating a separate Parameter
            // for any read would leave that read unbound, because binding is by reference
            // identity, not by the "this" name.
            var d1 = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.StockItem), "this");
            // Members are resolved from strings ("get_NextPrice_INNER", "get_StockProfileMinimal",
            // and so on) and from PgfnFormatVal's four-parameter signature. A rename or signature
            // change makes GetMethod return null, which surfaces only as a failure when this tree
            // is built. With no profile, the arguments become NextPrice_INNER, "", 1M and 2M. With
            // a profile whose code is null, the code argument still becomes "" through the
            // coalesce. The profile property is read once for the null test and again for the
            // member access.
            return (Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>>)System.Linq.Expressions.Expression.Lambda(
                delegateType: typeof(Func<ZalreZa.OData.Company.Models.StockItem, decimal>),
                parameters: [d1],
                body: System.Linq.Expressions.Expression.Call(null, 
                    typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]),
                    [
                        System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_NextPrice_INNER", [])),
                        System.Linq.Expressions.Expression.Coalesce(
                            System.Linq.Expressions.Expression.Condition(
                                System.Linq.Expressions.Expression.NotEqual(
                                    System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_StockProfileMinimal", [])),
                                    System.Linq.Expressions.Expression.Constant(null, typeof(object))),
                                System.Linq.Expressions.Expression.Property(
                                    System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_StockProfileMinimal", [])),
                                    typeof(ZalreZa.OData.Company.Models.StockProfileMinimal).GetMethod("get_StockProfileCode", [])),
                                System.Linq.Expressions.Expression.Constant(null, typeof(string))),
                            System.Linq.Expressions.Expression.Constant("", typeof(string))),
                        System.Linq.Expressions.Expression.Coalesce(
                            System.Linq.Expressions.Expression.Condition(
                                System.Linq.Expressions.Expression.NotEqual(
                                    System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_StockProfileMinimal", [])),
                                    System.Linq.Expressions.Expression.Constant(null, typeof(object))),
                                System.Linq.Expressions.Expression.Convert(
                                    System.Linq.Expressions.Expression.Property(
                                        System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_StockProfileMinimal", [])),
                                        typeof(ZalreZa.OData.Company.Models.StockProfileMinimal).GetMethod("get_PDecimalPlaces", [])),
                                    typeof(decimal?)),
                                System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Constant(null, typeof(object)), typeof(decimal?))),
                            System.Linq.Expressions.Expression.Constant(1M, typeof(decimal))),
                        System.Linq.Expressions.Expression.Constant(2M, typeof(decimal))
                    ])
                );
        }
    }
}
