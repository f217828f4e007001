/*
 * Names an entity and its DbSet with the key fields that identify it; KeyFields starts empty.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceDbSetModel
    {
        public string EntityName { get; set; }
        public string DbSetName { get; set; }
        public List<ReportingServiceTableKeyFieldModel> KeyFields { get; set; } = new List<ReportingServiceTableKeyFieldModel>();
    }
}
