/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignCreditPeriodToDate by
 * passing ForeignCreditPeriodToDate_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignCreditPeriodToDate
    {
        /// <summary>
        /// It is built as an Expression so the lambda stays data a query provider can read. A null
        /// decimal-places value is replaced with 0.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignCreditPeriodToDate_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
