/*
 * Holds an expression tree that maps a NominalAccount to its decimal ForeignBalancePeriod10 by
 * calling OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod10
    {
        /// <summary>
        /// A null ForeignCurrencyDecimalPlaces becomes 0 through the ?? operator, and the last
        /// argument is always the constant 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalancePeriod10_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
