/*
 * Adds nothing, so it carries only the inherited cache item strings.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class CostCentreDTO : CacheItemDTO
    {
    }
}
