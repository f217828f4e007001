/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignDebitPreviousYear by
 * passing ForeignDebitPreviousYear_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignDebitPreviousYear
    {
        /// <summary>
        /// When ForeignCurrencyDecimalPlaces is null, 0 is passed in its place. CurrencyCode and
        /// the constant 2 complete the call.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignDebitPreviousYear_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
