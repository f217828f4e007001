/*
 * Adds the current period, the maximum periods and a base conversion code, all held as strings
 * rather than numbers.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class LedgerDefinitionDTO : CacheItemDTO
    {
        public string CurrentPeriod { get; set; }
        public string MaxPeriods { get; set; }
        public string BaseConversionCode { get; set; }
    }
}
