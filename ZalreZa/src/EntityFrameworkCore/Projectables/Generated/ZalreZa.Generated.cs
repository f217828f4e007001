#pragma warning disable CS8669
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace EntityFrameworkCore.Projectables.Generated
{
    /// <summary>
    /// EditorBrowsable(Never) hides the class from IntelliSense; being internal with a single
    /// private member, it is reached only through reflection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalPreJournal_ForeignValue
    {
        /// <summary>
        /// A new tree is built on every call, and none is cached here; the lambda maps a
        /// NominalPreJournal to the decimal that PgfnFormatVal returns.
        /// </summary>
        private static Expression<Func<global::ZalreZa.OData.Company.Models.NominalPreJournal, decimal>> Expression()
        {
            // The same ParameterExpression object must appear in the body and be passed to Lambda,
            // because trees bind parameters by reference, not by name; a second Parameter("this")
            // would leave the body unbound and the lambda would fail to compile.
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalPreJournal), "this");
            // GetMethod with a name and type array looks only at public members, so PgfnFormatVal
            // must be public static with exactly (decimal, string, decimal, decimal); a null
            // MethodInfo from any lookup here makes Call or Property throw ArgumentNullException
            // while the tree is built.
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.NominalPreJournal, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJournal).GetMethod("get_ForeignValue_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJournal).GetMethod("get_ForeignCurrencyDecimals", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
    /// <summary>
    /// Same shape as the class above, but for NominalPreJrlHeader, with ForeignDebitTotal_INNER as
    /// the first argument.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalPreJrlHeader_ForeignDebitTotal
    {
        private static Expression<Func<global::ZalreZa.OData.Company.Models.NominalPreJrlHeader, decimal>> Expression()
        {
            // This parameter is shared by both property reads below and by Lambda, so it must not
            // be recreated.
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader), "this");
            // Coalesce needs ForeignCurrencyDecimals to return decimal?; a plain decimal getter
            // would make Coalesce throw InvalidOperationException. Example:
            // ForeignDebitTotal_INNER = 250.75 and ForeignCurrencyDecimals = null give the call
            // PgfnFormatVal(250.75m, "y", 0m, 2m).
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.NominalPreJrlHeader, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader).GetMethod("get_ForeignDebitTotal_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader).GetMethod("get_ForeignCurrencyDecimals", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
    /// <summary>
    /// Credit-side twin of the debit class: it reads ForeignCreditTotal_INNER but the same
    /// ForeignCurrencyDecimals getter.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalPreJrlHeader_ForeignCreditTotal
    {
        private static Expression<Func<global::ZalreZa.OData.Company.Models.NominalPreJrlHeader, decimal>> Expression()
        {
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader), "this");
            // Example: ForeignCreditTotal_INNER = 99 and ForeignCurrencyDecimals = 3 give
            // PgfnFormatVal(99m, "y", 3m, 2m); only a null decimals value is swapped for 0, and a
            // stored 0 passes through unchanged.
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.NominalPreJrlHeader, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader).GetMethod("get_ForeignCreditTotal_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalPreJrlHeader).GetMethod("get_ForeignCurrencyDecimals", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
    /// <summary>
    /// Tree for NominalTransaction, built the same way as the NominalPreJournal one, from
    /// ForeignValue_INNER and ForeignCurrencyDecimals.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalTransaction_ForeignValue
    {
        private static Expression<Func<global::ZalreZa.OData.Company.Models.NominalTransaction, decimal>> Expression()
        {
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.NominalTransaction), "this");
            // The getter names are passed as "get_" strings, so renaming either property on
            // NominalTransaction breaks this lookup only at run time, not at compile time.
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.NominalTransaction, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalTransaction).GetMethod("get_ForeignValue_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.NominalTransaction).GetMethod("get_ForeignCurrencyDecimals", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
    /// <summary>
    /// Tree for PurchaseNominalTransfer; unlike the nominal types, its decimal places come from
    /// ForeignCurrencyDecimalPlaces.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_PurchaseNominalTransfer_ForeignValue
    {
        private static Expression<Func<global::ZalreZa.OData.Company.Models.PurchaseNominalTransfer, decimal>> Expression()
        {
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.PurchaseNominalTransfer), "this");
            // The third argument reads ForeignCurrencyDecimalPlaces, which must be decimal? for
            // Coalesce to yield decimal. Example: a null value with ForeignValue_INNER = 10 gives
            // PgfnFormatVal(10m, "y", 0m, 2m).
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.PurchaseNominalTransfer, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.PurchaseNominalTransfer).GetMethod("get_ForeignValue_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.PurchaseNominalTransfer).GetMethod("get_ForeignCurrencyDecimalPlaces", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
    /// <summary>
    /// Tree for PurchaseTransaction; its decimal places come from a third property name,
    /// ForeignDecimalPlaces.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_PurchaseTransaction_ForeignValue
    {
        private static Expression<Func<global::ZalreZa.OData.Company.Models.PurchaseTransaction, decimal>> Expression()
        {
            var @this = global::System.Linq.Expressions.Expression.Parameter(typeof(global::ZalreZa.OData.Company.Models.PurchaseTransaction), "this");
            // As in every class here, the fourth argument is the fixed constant 2 and never comes
            // from the entity; changing it means editing each class separately.
            return global::System.Linq.Expressions.Expression.Lambda<Func<global::ZalreZa.OData.Company.Models.PurchaseTransaction, decimal>>(global::System.Linq.Expressions.Expression.Call(
                method: typeof(global::ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", new global::System.Type[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) }),
                arg0: global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.PurchaseTransaction).GetMethod("get_ForeignValue_INNER", Type.EmptyTypes)),
                arg1: global::System.Linq.Expressions.Expression.Constant("y", typeof(string)),
                arg2: global::System.Linq.Expressions.Expression.Coalesce(global::System.Linq.Expressions.Expression.Property(@this, typeof(global::ZalreZa.OData.Company.Models.PurchaseTransaction).GetMethod("get_ForeignDecimalPlaces", Type.EmptyTypes)), global::System.Linq.Expressions.Expression.Constant(new decimal(0), typeof(decimal))),
                arg3: global::System.Linq.Expressions.Expression.Constant(new decimal(2), typeof(decimal))), @this);
        }
    }
}
