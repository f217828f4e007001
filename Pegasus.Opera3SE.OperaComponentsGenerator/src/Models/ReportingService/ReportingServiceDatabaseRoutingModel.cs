/*
 * Holds one database's OData route name and path with its context model builder and namespace.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceDatabaseRoutingModel
    {
        public string ODataRoutingName { get; set; }
        public string ODataRoutingPath { get; set; }
        public string ODataContextModelBuilder { get; set; }
        public string ODataContextNamespace { get; set; }
    }
}
