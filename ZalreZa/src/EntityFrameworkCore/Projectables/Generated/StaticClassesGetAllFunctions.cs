/*
 * Builds one expression tree per entity member, each mapping an entity to a decimal by passing
 * that member's raw "_INNER" value to PgfnFormatVal together with a precision column, the literal
 * "y" and the constant 2. Each class's name joins the entity's full type name, with dots replaced
 * by underscores, to the member name. Every Expression() method is private, static and
 * parameterless, so nothing outside its class can call it directly. Because the result is an
 * Expression rather than a compiled delegate, a LINQ provider can inspect it and translate it. No
 * state is shared between the classes.
 */
using System;
using EntityFrameworkCore.Projectables;
using System.Linq.Expressions;
using BuiltComponentInterfaces;
using System.ComponentModel;

namespace EntityFrameworkCore.Projectables.Generated
{    
    /// <summary>
    /// Hidden from IntelliSense only; the class is still compiled and reachable by reflection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PurchaseTransaction_ForeignBalance
    {
        /// <summary>
        /// The precision argument is d.ForeignDecimalPlaces, which is nullable, so a null column
        /// becomes 0. For example, a null value passes 0 and a value of 3 passes 3. The "y" and 2
        /// arguments are the same in every method here.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.PurchaseTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalance_INNER, "y", d.ForeignDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PurchaseTransaction_ForeignVat
    {
        /// <summary>
        /// Uses the same precision column as ForeignBalance above, so both members of a purchase
        /// transaction are handled with one decimal-place setting.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.PurchaseTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignVat_INNER, "y", d.ForeignDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SalesCreditManagementDiaryAction_ForeignValue
    {
        /// <summary>
        /// This entity's precision comes from DecimalPlaces rather than a Foreign-prefixed column,
        /// so changing that column changes how ForeignValue is processed.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.SalesCreditManagementDiaryAction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.DecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SalesNominalTransfer_ForeignValue
    {
        /// <summary>
        /// Reads ForeignCurrencyDecimalPlaces; the payroll transfer below uses the same column
        /// name.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.SalesNominalTransfer,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SalesTransaction_ForeignValue
    {
        /// <summary>
        /// Sales transactions share ForeignDecimalPlaces across ForeignValue, ForeignBalance and
        /// ForeignVat, just as purchase transactions do.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.SalesTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.ForeignDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SalesTransaction_ForeignBalance
    {
        static Expression<Func<ZalreZa.OData.Company.Models.SalesTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignBalance_INNER, "y", d.ForeignDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SalesTransaction_ForeignVat
    {
        static Expression<Func<ZalreZa.OData.Company.Models.SalesTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignVat_INNER, "y", d.ForeignDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PayrollNominalTransfer_ForeignValue
    {
        static Expression<Func<ZalreZa.OData.Company.Models.PayrollNominalTransfer,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.ForeignCurrencyDecimalPlaces ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SystemVatTransaction_ForeignValue
    {
        /// <summary>
        /// All five SystemVatTransaction members, including the non-foreign SdValue, take their
        /// precision from the single Decimals column.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.SystemVatTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignValue_INNER, "y", d.Decimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SystemVatTransaction_ForeignCost
    {
        static Expression<Func<ZalreZa.OData.Company.Models.SystemVatTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignCost_INNER, "y", d.Decimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SystemVatTransaction_SdValue
    {
        /// <summary>
        /// Even though SdValue has no Foreign prefix, it is still scaled by Decimals like the
        /// foreign members beside it.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.SystemVatTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.SdValue_INNER, "y", d.Decimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SystemVatTransaction_ForeignSdValue
    {
        static Expression<Func<ZalreZa.OData.Company.Models.SystemVatTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignSdValue_INNER, "y", d.Decimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_SystemVatTransaction_ForeignVat
    {
        static Expression<Func<ZalreZa.OData.Company.Models.SystemVatTransaction,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ForeignVat_INNER, "y", d.Decimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PegasusWebXchangePwxOrderDetail_LineQuantity
    {
        /// <summary>
        /// Quantity uses QuantityDecimals, separate from the price and line-value precisions used
        /// below, so each order-detail member can carry its own decimal count.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.PegasusWebXchangePwxOrderDetail,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.LineQuantity_INNER, "y", d.QuantityDecimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PegasusWebXchangePwxOrderDetail_ItemPrice
    {
        /// <summary>
        /// Price precision comes from PriceDecimals; a null value again falls back to 0.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.PegasusWebXchangePwxOrderDetail,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.ItemPrice_INNER, "y", d.PriceDecimals ?? 0, 2);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    static class ZalreZa_OData_Company_Models_PegasusWebXchangePwxOrderDetail_TotalExcVat
    {
        /// <summary>
        /// The line total excluding VAT reads LineValDecimals, the third distinct precision column
        /// on this entity.
        /// </summary>
        static Expression<Func<ZalreZa.OData.Company.Models.PegasusWebXchangePwxOrderDetail,decimal>> Expression() => (d) => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(d.TotalExcVat_INNER, "y", d.LineValDecimals ?? 0, 2);
    }

}
