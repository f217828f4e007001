/*
 * Top-level health checker model holding one entry per database variant; the list starts empty so
 * entries can be appended directly.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    class DatabaseHealthCheckerMainHealthCheckerModel
    {
        public List<DatabaseHealthCheckerVariantModel> VariantHealthCheckers { get; set; } = new List<DatabaseHealthCheckerVariantModel>();
    }
}
