/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignDebitPeriodToDate by
 * passing ForeignDebitPeriodToDate_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignDebitPeriodToDate
    {
        /// <summary>
        /// It follows the credit mappings exactly, reading the debit _INNER field with the row's
        /// CurrencyCode, decimal places (0 if null) and 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignDebitPeriodToDate_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
