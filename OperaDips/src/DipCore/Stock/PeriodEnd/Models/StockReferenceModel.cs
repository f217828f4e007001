/*
 * Holds a stock item's identity, description, four key fields and factor, its cost, selling and
 * next prices, its sale price with date range, and its quantity in stock.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockReferenceModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string Description { get; set; }
        public string Key1Field { get; set; }
        public string Key2Field { get; set; }
        public string Key3Field { get; set; }
        public string Key4Field { get; set; }
        /// <summary>
        /// Factor is kept as text, unlike the decimal price fields beside it.
        /// </summary>
        public string Factor { get; set; }
        public decimal CostPrice { get; set; }
        public decimal SellingPrice { get; set; }
        public decimal NextPrice { get; set; }
        /// <summary>
        /// The next price start and sale dates are nullable, so an unset date stays null rather
        /// than taking a default value.
        /// </summary>
        public DateTime? NextPriceStart { get; set; }
        public decimal SalePrice { get; set; }
        public DateTime? SaleStartDate { get; set; }
        public DateTime? SaleEndDate { get; set; }
        public decimal QuantityInStock { get; set; }

    }
}
