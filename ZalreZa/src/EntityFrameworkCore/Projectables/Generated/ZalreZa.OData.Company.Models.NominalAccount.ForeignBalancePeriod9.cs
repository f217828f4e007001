/*
 * Holds an expression tree that maps a NominalAccount to its decimal ForeignBalancePeriod9 by
 * calling OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod9
    {
        /// <summary>
        /// CurrencyCode and ForeignCurrencyDecimalPlaces come from the same row. When the decimal
        /// places are null, 0 is passed, followed by the constant 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalancePeriod9_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
