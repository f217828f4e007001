/*
 * Holds an expression tree that maps a NominalTranDetail to its decimal ForeignValue by calling
 * OperaServiceHelper.PgfnFormatVal.
 */
namespace EntityFrameworkCore.Projectables.Generated
{
    using System;
    using System.ComponentModel;

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal static class ZalreZa_OData_Company_Models_NominalTranDetail_ForeignValue
    {
        /// <summary>
        /// Unlike the other mappings, this one passes a fixed literal instead of a row CurrencyCode
        /// and reads ForeignCurrencyDecimals, with 0 when null.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<ZalreZa.OData.Company.Models.NominalTranDetail, decimal>> Expression()
            => d => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.ForeignCurrencyDecimals ?? 0, 2);
    }
}
