/*
 * Cache item with display and actual rates held as strings, plus three flags for special VAT
 * treatments that default to false.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class VatCodeDTO : CacheItemDTO
    {
        public string DisplayRate { get; set; }
        public string ActualRate { get; set; }
        public bool IsPvaImport { get; set; }
        public bool IsPvaAdjustment { get; set; }
        public bool IsDomesticReverseCharge { get; set; }
    }
}
