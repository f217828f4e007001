/*
 * Holds an expression tree that maps a NominalBank to its decimal CurrentBalance by calling
 * OperaServiceHelper.PgfnFormatVal on CurrentBalance_INNER.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalBank_CurrentBalance
    {
        /// <summary>
        /// The input type is NominalBank, not NominalAccount, but the arguments match:
        /// CurrencyCode, decimal places or 0, then 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalBank, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.CurrentBalance_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
