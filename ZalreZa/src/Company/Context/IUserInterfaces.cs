/*
 * Declares seven internal interfaces of one shape, each pairing a read-only string
 * ConversionSource with a settable ConversionTarget of a different Minimal model type from the
 * Company models namespace.
 */
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Context
{
    internal interface IUserNominalAccountMinimal
    {
        /// <summary>
        /// Only a getter is required here, so code using the interface can read the source but
        /// cannot assign it, while ConversionTarget can be replaced.
        /// </summary>
        string ConversionSource { get; }
        NominalAccountMinimal ConversionTarget { get; set; }
    }

    internal interface IUserNominalBankMinimal
    {
        string ConversionSource { get; }
        NominalBankMinimal ConversionTarget { get; set; }
    }

    internal interface IUserPurchasePirLinesDetailMinimal
    {
        string ConversionSource { get; }
        PurchasePirLinesDetailMinimal ConversionTarget { get; set; }
    }

    internal interface IUserStockGRNLineMinimal
    {
        string ConversionSource { get; }
        StockGRNLineMinimal ConversionTarget { get; set; }
    }

    internal interface IUserStockItemMinimal
    {
        string ConversionSource { get; }
        StockItemMinimal ConversionTarget { get; set; }
    }

    internal interface IUserStockProfileMinimal
    {
        string ConversionSource { get; }
        StockProfileMinimal ConversionTarget { get; set; }
    }

    internal interface IUserSystemExchangeRateMinimal
    {
        string ConversionSource { get; }
        SystemExchangeRateMinimal ConversionTarget { get; set; }
    }
}
