/*
 * Copies the context model builder class name, routing name, routing path and context namespace
 * from a built database model into a new routing model.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
  internal class ReportingServiceDatabaseRoutingModelMapper
  {
    public ReportingServiceDatabaseRoutingModel BuildModel(ReportingServiceDatabaseModel database)
    {
      return new ReportingServiceDatabaseRoutingModel
      {
        ODataContextModelBuilder = database.ODataContextModelBuilderClassName,
        ODataRoutingName         = database.ODataRoutingName,
        ODataRoutingPath         = database.ODataRoutingPath,
        ODataContextNamespace    = database.ODataContextNamespace
      };
    }
  }
}
