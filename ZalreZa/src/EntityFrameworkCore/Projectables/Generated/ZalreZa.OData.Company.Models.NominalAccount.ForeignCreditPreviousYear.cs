/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignCreditPreviousYear by
 * passing ForeignCreditPreviousYear_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignCreditPreviousYear
    {
        /// <summary>
        /// The row's CurrencyCode is passed unchanged, ForeignCurrencyDecimalPlaces defaults to 0
        /// when null, and the final argument is fixed at 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignCreditPreviousYear_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
