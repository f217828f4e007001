/*
 * Holds an expression tree that gives a NominalAccount's decimal ForeignBalancePeriod13 by passing
 * ForeignBalancePeriod13_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalAccount_ForeignBalancePeriod13
    {
        /// <summary>
        /// The arguments are the same as in the sibling period mappings. Only the _INNER field
        /// changes, and null ForeignCurrencyDecimalPlaces becomes 0.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalAccount, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalancePeriod13_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
