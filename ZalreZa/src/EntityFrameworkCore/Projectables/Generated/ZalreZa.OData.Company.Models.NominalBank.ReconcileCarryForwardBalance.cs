/*
 * Holds an expression tree that gives a NominalBank's decimal ReconcileCarryForwardBalance by
 * passing ReconcileCarryForwardBalance_INNER to OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalBank_ReconcileCarryForwardBalance
    {
        /// <summary>
        /// The bank row's own CurrencyCode and ForeignCurrencyDecimalPlaces are passed, with null
        /// places replaced by 0 and the last argument fixed at 2.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalBank, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ReconcileCarryForwardBalance_INNER, d.CurrencyCode, d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }
}
