/*
 * Builds, as a LINQ expression tree rather than a compiled delegate, the rule that computes a
 * stock item's last cost price value: it passes the item's LastCostPrice_INNER value to
 * OperaServiceHelper.PgfnFormatVal together with the stock profile's code, the profile's decimal
 * places and the constant 2M. Because the result is an expression, a LINQ provider can inspect or
 * translate it rather than run it. The tree is the equivalent of "this =>
 * PgfnFormatVal(this.LastCostPrice_INNER, this.StockProfileMinimal?.StockProfileCode ?? "",
 * (decimal?)this.StockProfileMinimal?.PDecimalPlaces ?? 1M, 2M)".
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
    /// Hidden from IntelliSense, and static because it only hosts the factory method below and
    /// holds no state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_StockItem_LastCostPrice
    {
        /// <summary>
        /// The method has default private access, so ordinary C# callers cannot reach it and
        /// outside code has to find it by reflection. Each call builds a new tree.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>> Expression()
        {
            // This one ParameterExpression must appear both in the lambda's parameter list and in
            // every property access below, because expression trees bind parameters by object
            // identity, not by the "this" name.
            var d1 = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.StockItem), "this");
            // Members are found by name strings such as "get_LastCostPrice_INNER" and by
            // PgfnFormatVal's exact (decimal, string, decimal, decimal) signature. If either is
            // renamed or changed, GetMethod returns null and building the tree fails when this
            // method runs, not at compile time. For a null StockProfileMinimal, the conditionals
            // yield null and the coalesces supply "" and 1M, so the call becomes
            // PgfnFormatVal(LastCostPrice_INNER, "", 1M, 2M). For a profile with code "A" and 3
            // decimal places, it becomes PgfnFormatVal(LastCostPrice_INNER, "A", 3M, 2M).
            return (Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>>)System.Linq.Expressions.Expression.Lambda(
                delegateType: typeof(Func<ZalreZa.OData.Company.Models.StockItem, decimal>),
                parameters: [d1],
                body: System.Linq.Expressions.Expression.Call(null, 
                    typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]),
                    [
                        System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_LastCostPrice_INNER", [])),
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
