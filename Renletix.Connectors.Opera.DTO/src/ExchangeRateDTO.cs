/*
 * Cache item that adds an operator string, a decimal rate and a decimal period.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class ExchangeRateDTO : CacheItemDTO
    {
        public string Operator { get; set; }
        public decimal Rate { get; set; }
        public decimal Period { get; set; }
    }
}
