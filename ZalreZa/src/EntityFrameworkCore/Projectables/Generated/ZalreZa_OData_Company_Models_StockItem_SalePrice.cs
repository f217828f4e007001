/*
 * Encodes a stock item's sale price value as an expression tree that calls
 * OperaServiceHelper.PgfnFormatVal with SalePrice_INNER, the stock profile's code, the profile's
 * decimal places and the constant 2M. Returning a tree instead of a delegate lets a LINQ provider
 * examine or translate the logic. Its meaning is "this => PgfnFormatVal(this.SalePrice_INNER,
 * this.StockProfileMinimal?.StockProfileCode ?? "",
 * (decimal?)this.StockProfileMinimal?.PDecimalPlaces ?? 1M, 2M)", where each null-conditional step
 * is an explicit test against null.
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
    /// A stateless static holder for the tree factory, hidden from editor browsing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_StockItem_SalePrice
    {
        /// <summary>
        /// Implicitly private, so callers outside the class must use reflection. A new tree object
        /// is produced on every call.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>> Expression()
        {
            // Every property access below must reuse this exact parameter object, because the
            // lambda binds its body to parameters by identity. A second Parameter named "this"
            // would not be the same parameter.
            var d1 = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.StockItem), "this");
            // Lookups by name string ("get_SalePrice_INNER", "get_PDecimalPlaces", and so on) and
            // by PgfnFormatVal's exact parameter types mean that renames or signature changes are
            // not caught by the compiler, and tree construction fails at run time instead.
            // Example: a null StockProfileMinimal gives PgfnFormatVal(SalePrice_INNER, "", 1M,
            // 2M). A profile with code "A" and 3 decimal places gives
            // PgfnFormatVal(SalePrice_INNER, "A", 3M, 2M). PDecimalPlaces is converted to decimal?
            // so that both branches of the conditional share a type before the 1M fallback
            // applies.
            return (Expression<Func<ZalreZa.OData.Company.Models.StockItem, decimal>>)System.Linq.Expressions.Expression.Lambda(
                delegateType: typeof(Func<ZalreZa.OData.Company.Models.StockItem, decimal>),
                parameters: [d1],
                body: System.Linq.Expressions.Expression.Call(null, 
                    typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]),
                    [
                        System.Linq.Expressions.Expression.Property(d1, typeof(ZalreZa.OData.Company.Models.StockItem).GetMethod("get_SalePrice_INNER", [])),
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
