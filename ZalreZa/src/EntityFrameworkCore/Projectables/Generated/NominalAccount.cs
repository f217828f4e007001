/*
 * Builds LINQ expression trees by hand, one per static class, each of the form this =>
 * OperaServiceHelper.PgfnFormatVal(this.<Name>_INNER, this.CurrencyCode,
 * this.ForeignCurrencyDecimalPlaces ?? 0m, 2m), producing a decimal from a NominalAccount. The
 * fifteen classes are identical except for which _INNER getter they read; going by their names,
 * they cover last-year periods 7 to 13 and periods 1 to 8. Methods and getters are found by name
 * through reflection each time Expression() runs, so a wrong name or signature shows up only then,
 * as an exception from the Expression factory methods. No class keeps state, and every call
 * returns a fresh tree.
 */
namespace EntityFrameworkCore.Projectables.Generated;

/// <summary>
/// EditorBrowsableState.Never only hides the class from IntelliSense listings and does not limit
/// access; access comes from internal, which keeps it inside this assembly. Being static, the class
/// can have no instances and holds no fields.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod7
{
    /// <summary>
    /// Private and parameterless, so it can be reached only from inside this class or through
    /// reflection. Nothing is cached: every call repeats the reflection lookups and allocates a new
    /// tree.
    /// </summary>
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        // The lambda below is bound to this exact ParameterExpression object, and the same object
        // is handed to each Expression.Property in the body. A second Parameter with the same name
        // and type would be a different variable, and compiling the tree would then fail because
        // the body refers to a variable that is not in scope.
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Worked trace: ForeignBalanceLastYearPeriod7_INNER is 150.5m and
        // ForeignCurrencyDecimalPlaces is null, so the tree evaluates PgfnFormatVal(150.5m, that
        // account's CurrencyCode, 0m, 2m). With ForeignCurrencyDecimalPlaces at 3m, the third
        // argument becomes 3m instead, and PgfnFormatVal's result is returned unchanged.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod7_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

/// <summary>
/// This one is written as EditorBrowsableAttribute and the one above as EditorBrowsable. C# lets
/// the Attribute suffix be dropped, so both name the same attribute type.
/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod8
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        // The name "this" is only a label shown when the tree is printed or debugged. Binding
        // inside the tree works by object identity, not by name.
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Expression.Coalesce accepts a left operand only if its type is nullable or a reference
        // type. With a decimal? ForeignCurrencyDecimalPlaces and a decimal 0m fallback, the node's
        // type is plain decimal, which matches PgfnFormatVal's third parameter. A non-nullable
        // decimal property would make Coalesce throw InvalidOperationException when this line
        // runs.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod8_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod9
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // GetMethod(string, Type[]) searches public methods only and picks the overload whose
        // parameters match the array exactly, here (decimal, string, decimal, decimal). If
        // PgfnFormatVal is renamed, made non-public, or has its parameter types changed, the
        // lookup returns null and Expression.Call throws ArgumentNullException.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod9_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod10
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Passing null as the instance to Expression.Call makes this a static call, so
        // PgfnFormatVal has to be a static method. An instance method would need a target object,
        // and Call would throw ArgumentException.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod10_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod11
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // The getter names are plain strings that the compiler does not check. Renaming
        // ForeignBalanceLastYearPeriod11_INNER, CurrencyCode or ForeignCurrencyDecimalPlaces on
        // NominalAccount still builds, and the break appears only when this method runs, as
        // ArgumentNullException from Expression.Property receiving a null MethodInfo.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod11_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod12
{
    /// <summary>
    /// Returns an Expression&lt;Func&lt;...&gt;&gt; rather than a delegate, so the call to
    /// PgfnFormatVal stays as data that a caller can inspect, rewrite or compile. None of the
    /// getters or the helper runs while the tree is being built.
    /// </summary>
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Expression.Property receives the getter's MethodInfo rather than a property name. That
        // overload accepts only a property accessor and maps it back to its PropertyInfo, so a
        // plain method with the same name would be rejected with ArgumentException.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod12_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalanceLastYearPeriod13
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        // The parameter's static type, NominalAccount, is what makes the getters below valid
        // targets. Expression.Property requires this type to be usable as the instance of the
        // getter's declaring type.
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // The fourth argument is built with an explicit typeof(decimal) because Expression.Call
        // inserts no conversions. An int constant 2 would not match the decimal parameter, and
        // Call would throw ArgumentException. Every class passes the same fixed 2m here, while the
        // third argument varies with the account.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalanceLastYearPeriod13_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod1
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // The _INNER getter is passed straight as the first argument with no Convert node, so it
        // must return exactly decimal; decimal? would not be accepted. CurrencyCode must likewise
        // be a string, and a mismatched property type causes ArgumentException when the tree is
        // built.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod1_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod2
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // The empty type arrays ([]) in the getter lookups select the parameterless overload,
        // which is what a property getter is. An indexer's getter takes parameters and would not
        // match.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod2_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod3
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Argument order in the call node follows PgfnFormatVal's parameter list: the value, then
        // CurrencyCode, then the coalesced decimal places, then 2m. Swapping the last two would
        // still build without error, because both are decimal, but would silently pass the
        // account's decimal places in the constant's position.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod3_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod4
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // When the tree is compiled and invoked with a null NominalAccount, the first getter
        // access throws NullReferenceException. Nothing in the tree checks the parameter for null.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod4_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod5
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Lambda checks that the body's type equals the declared return type, decimal. If
        // PgfnFormatVal's return type changed to anything else, this line would throw
        // ArgumentException instead of returning a tree.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod5_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod6
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Coalesce reads ForeignCurrencyDecimalPlaces once and falls back to 0m only when that
        // value is null, so the third argument is never null. An account with 0m and an account
        // with null both end up passing 0m, and PgfnFormatVal cannot tell them apart.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod6_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod7
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // Each Expression() call performs four GetMethod lookups: one for PgfnFormatVal and one
        // each for the _INNER getter, CurrencyCode and ForeignCurrencyDecimalPlaces. All four are
        // repeated on every call because no MethodInfo is stored between calls.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod7_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod8
{
    private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
    {
        var @this = System.Linq.Expressions.Expression.Parameter(typeof(ZalreZa.OData.Company.Models.NominalAccount), "this");

        // From the outside in, the tree is a Lambda over a Call to PgfnFormatVal with four
        // arguments. The first two are Property nodes on this, the third is a Coalesce of a
        // Property with the constant 0m, and the fourth is the constant 2m; the only parameter
        // anywhere in it is the @this created above.
        return System.Linq.Expressions.Expression.Lambda<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>>(System.Linq.Expressions.Expression.Call(null, typeof(ZalreZa.Helpers.OperaServiceHelper).GetMethod("PgfnFormatVal", [typeof(decimal), typeof(string), typeof(decimal), typeof(decimal)]), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignBalancePeriod8_INNER", [])), System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_CurrencyCode", [])), System.Linq.Expressions.Expression.Coalesce(System.Linq.Expressions.Expression.Property(@this, typeof(ZalreZa.OData.Company.Models.NominalAccount).GetMethod("get_ForeignCurrencyDecimalPlaces", [])), System.Linq.Expressions.Expression.Constant(0m, typeof(decimal))), System.Linq.Expressions.Expression.Constant(2m, typeof(decimal))), @this);
    }
}
