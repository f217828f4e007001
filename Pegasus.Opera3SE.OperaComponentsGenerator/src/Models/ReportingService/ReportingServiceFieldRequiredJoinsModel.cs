using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    /// <summary>
    /// This class is used when a calculated field on a table (e.g. STRDES on ENTRYLINE) references another
    /// table that is not adjacent in a join chain.
    /// E.g. STRDES references STENTRY's DEPARTMENT field, and STENTRY is not directly joined to ENTRYLINE
    /// by any join, but see the construct as such:
    /// MODULEHEADER -> MODULETRAN -> ENTRYLINE, then to get to STENTRY, we need to continue
    /// ENTRYLINE -> MODULETRAN -> MODULEHEADER -> ENTRYHEADER -> STENTRY
    /// This class represents sets of joins of same "roots". So ENTRYLINE is considered as the root.
    /// the calculated fields in this root, must reference fields from a certain table.
    /// But if they do not have the set of joins applied referring to them, they might fail when the final
    /// SQL is applied, or worst, we see the incorrect values for those calculated fields.
    /// This set of joins are then considered required when the calculated fields call for them.
    /// </summary>
    class ReportingServiceFieldRequiredJoinsModel
    {
        /// <summary>
        /// Join that the required chain starts from.
        /// </summary>
        public string SourceJoin { get; set; }
        public string CalculatedFieldTable { get; set; }

        /// <summary>
        /// Calculated fields that need JoinExpressions applied to give correct values.
        /// </summary>
        public List<string> CalculatedFieldNames { get; set; } = new List<string>();
        /// <summary>
        /// Join expressions in the order they are chained from the root.
        /// </summary>
        public List<string> JoinExpressions { get; set; } = new List<string>();
    }
}
