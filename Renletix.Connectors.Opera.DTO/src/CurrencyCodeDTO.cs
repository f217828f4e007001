/*
 * Extends the cache item with an operator string, plus a rate and a decimal places count as
 * decimals.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class CurrencyCodeDTO : CacheItemDTO
    {
        public string Operator { get; set; }
        public decimal Rate { get; set; }
        public decimal DecimalPlaces { get; set; }
    }
}
