/*
 * Holds an expression tree that maps a NominalAccount to its decimal ForeignBalancePeriod11 by
 * calling OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod11
    {
        /// <summary>
        /// The value is returned as an Expression rather than a compiled Func, so a LINQ provider
        /// can inspect the call tree.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalancePeriod11_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
