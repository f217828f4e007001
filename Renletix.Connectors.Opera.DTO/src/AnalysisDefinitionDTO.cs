/*
 * Extends the shared cache item with two flags, both false unless set.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class AnalysisDefinitionDTO : CacheItemDTO
    {
        public bool Mandatory { get; set; }

        public bool ReadOnly { get; set; }
    }
}
