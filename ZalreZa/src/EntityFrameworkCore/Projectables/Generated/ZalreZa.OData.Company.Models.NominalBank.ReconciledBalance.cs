/*
 * Holds an expression tree that maps a NominalBank to its decimal ReconciledBalance by calling
 * OperaServiceHelper.PgfnFormatVal on ReconciledBalance_INNER.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalBank_ReconciledBalance
    {
        /// <summary>
        /// A null ForeignCurrencyDecimalPlaces becomes 0 before the call, so the helper always gets
        /// an int value.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalBank, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ReconciledBalance_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
