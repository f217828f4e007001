/*
 * Holds one stock item's valuation snapshot per warehouse, covering prices, quantity, cost and
 * landed cost, Wip figures, valuation flags and an optional date.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class HistoricalStockValuationModel
    {
        public string StockReference { get; set; }
        public string Warehouse { get; set; }
        public decimal StockSellingPrice { get; set; }
        public decimal StockCost { get; set; }
        /// <summary>
        /// Fifo, Batch and Serial are separate booleans, so nothing in this type stops more than
        /// one of them being set.
        /// </summary>
        public bool Fifo { get; set; }
        public bool Batch { get; set; }
        public bool Serial { get; set; }
        public decimal Quantity { get; set; }
        public decimal CostValue { get; set; }
        public decimal LandedCost { get; set; }
        public decimal WipQuantity { get; set; }
        public decimal WipValue { get; set; }
        /// <summary>
        /// A row with no historical date keeps null here instead of a default date.
        /// </summary>
        public DateTime? HistoricalDate { get; set; }
    }
}
