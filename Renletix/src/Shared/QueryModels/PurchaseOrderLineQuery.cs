/*
 * Flat query model for one purchase order line, as held in PurchaseOrderQuery.Lines. It covers
 * item references, quantities and pack details, price and total, tax code, analysis codes and job
 * costing fields.
 */
using System;

namespace RENLETIX.Shared.QueryModels
{
    public class PurchaseOrderLineQuery
    {
        public int RecordId { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string StockReference { get; set; }
        public string SupplierStockReference { get; set; }
        /// <summary>
        /// The line number is a decimal, not an int.
        /// </summary>
        public decimal PurchaseOrderLineNumber { get; set; }
        public string Description { get; set; }
        public string ExtendedDescription { get; set; }
        public decimal QuantityRequired { get; set; }
        public decimal StockItemFactor { get; set; }
        public decimal StockItemDefaultPackSize { get; set; }
        public bool IsFactorDisplayMode { get; set; }
        /// <summary>
        /// Decimal place counts are decimals, the same type DecimalExtensions.Shift takes for its
        /// power of ten.
        /// </summary>
        public decimal QuantityDecimalPlaces { get; set; }
        public decimal PriceDecimalPlaces { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public decimal DecimalPlaces { get; set; }
        public string TaxCode { get; set; }
        public string CostCentreCode { get; set; }
        public string DepartmentCode { get; set; }
        public string ProjectCode { get; set; }
        public string SupplyCode { get; set; }
        /// <summary>
        /// Job fields are free strings with no checks here.
        /// </summary>
        public string JobNumber { get; set; }
        public string JobPhase { get; set; }
        public string JobCostCode { get; set; }
        public string JobLineNumber { get; set; }
    }
}
