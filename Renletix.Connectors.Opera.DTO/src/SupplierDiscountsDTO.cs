/*
 * Holds two settlement tiers, each with a day count and a percentage, all decimals that default to
 * zero.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class SupplierDiscountsDTO
    {
        public decimal Settlement1Days { get; set; }
        public decimal Settlement2Days { get; set; }
        public decimal Settlement1Percentage { get; set; }
        public decimal Settlement2Percentage { get; set; }
    }
}
