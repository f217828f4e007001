/*
 * Holds what one entity entry needs as plain settable properties with no logic. Only
 * PrecisionFields starts non-null.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// An entity as the database context lists it.
    /// </summary>
    public class EntityModel
    {
        public string SourceModel { get; set; }
        public string EntityModelName { get; set; }
        public string OperaTableName { get; set; }
        public string Comments { get; set; }
        public string EntityKeyExpression { get; set; }
        /// <summary>
        /// Starts as an empty list, so an entity with no decimal properties can be enumerated
        /// without a null check.
        /// </summary>
        public List<EntityFieldPrecisionModel> PrecisionFields { get; set; } = new List<EntityFieldPrecisionModel>();
    }
}
