/*
 * Adds a single cost centre type string to the shared cache item fields.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class JobCostCodeDTO : CacheItemDTO
    {
        public string CostCentreType { get; set; }
    }
}
