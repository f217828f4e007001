/*
 * Holds a stock factor, a decimal places count and a labour flag, which default to zero, zero and
 * false.
 */
namespace Renletix.Connectors.Opera.DTO.Caching.Stock
{
    public class StockProfileDTO
    {
        public decimal Factor { get; set; }
        public decimal DecimalPlaces { get; set; }
        public bool IsLabourItem { get; set; }
    }
}
