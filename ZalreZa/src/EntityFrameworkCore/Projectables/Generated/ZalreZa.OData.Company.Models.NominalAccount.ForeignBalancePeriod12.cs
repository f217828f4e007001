/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignBalancePeriod12 by passing
 * ForeignBalancePeriod12_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod12
    {
        /// <summary>
        /// Null decimal places fall back to 0, so PgfnFormatVal always receives a non-null int
        /// along with CurrencyCode and the constant 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalancePeriod12_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
