/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignDebitYearToDate by passing
 * ForeignDebitYearToDate_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignDebitYearToDate
    {
        /// <summary>
        /// It is kept as an Expression rather than a delegate so the call can be inspected. Null
        /// decimal places fall back to 0.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignDebitYearToDate_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
