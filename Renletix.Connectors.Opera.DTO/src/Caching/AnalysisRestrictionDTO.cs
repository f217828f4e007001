/*
 * Pairs a restriction kind with a code, and SupplierDTO keeps a list of these.
 */
using Renletix.Connectors.Opera.DTO.Enums;

namespace Renletix.Connectors.Opera.DTO.Caching
{
    public class AnalysisRestrictionDTO
    {
        /// <summary>
        /// Defaults to None, which is zero, when not set.
        /// </summary>
        public AnalysisRestrictionType AnalysisRestrictionType { get; set; }

        public string Code { get; set; }
    }
}
