/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignCreditYearToDate by
 * passing ForeignCreditYearToDate_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignCreditYearToDate
    {
        /// <summary>
        /// The ?? 0 turns a missing ForeignCurrencyDecimalPlaces into 0, since the helper's third
        /// argument takes it after that conversion.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignCreditYearToDate_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
