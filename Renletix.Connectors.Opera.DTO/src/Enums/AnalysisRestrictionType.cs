/*
 * Lists the restriction kinds, and None is zero, so it is the default value.
 */
namespace Renletix.Connectors.Opera.DTO.Enums
{
    public enum AnalysisRestrictionType
    {
        None = 0,
        TaxCode = 1
    }
}
