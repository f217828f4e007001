/*
 * Gathers what is needed to generate one reporting-service database: namespaces, context, listener
 * and cache-key class names, OData routing names, and the parameters, DbSets, table models, joins,
 * calculated, hidden and join-requiring fields and OData controllers. Every collection is
 * initialized empty, so builders can append without null checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceDatabaseModel
    {
        public string Namespace { get; set; }
        public string EntitiesNamespace { get; set; }
        public string DatabaseName { get; set; }
        public string ContextClassName { get; set; }
        public string ContextGetMethodName { get; set; }
        public string ContextGetMethodResultType { get; set; }
        public string ContextCommandListenerClassName { get; set; }
        public string CacheKeyFactoryClassName { get; set; }
        public bool UserAccessRightsApply { get; set; }
        public string ODataRoutingPath { get; set; }
        public string ODataRoutingName { get; set; }
        public string ODataRoutingPathDisplayText { get; set; }
        public string ODataRoutingExamplePrefix { get; set; }
        public string ODataContextNamespace { get; set; }
        public string ODataContextModelBuilderClassName { get; set; }
        /// <summary>
        /// Filters Parameters lazily, so the result reflects the dictionary when it is enumerated,
        /// not when the method is called; it yields every parameter except the one keyed UserRole,
        /// in dictionary enumeration order.
        /// </summary>
        public IEnumerable<ReportingServiceDatabaseParameterModel> ParametersMinusUserRole()
        {
            return Parameters.Where(t => t.Key != ReportingServiceDatabaseParameterTypes.UserRole).Select(t => t.Value);
        }
        /// <summary>
        /// Keyed by parameter type, so each type holds at most one parameter and adding the same
        /// key twice throws.
        /// </summary>
        public Dictionary<ReportingServiceDatabaseParameterTypes, ReportingServiceDatabaseParameterModel> Parameters { get; set; } = new Dictionary<ReportingServiceDatabaseParameterTypes, ReportingServiceDatabaseParameterModel>();
        public List<ReportingServiceDbSetModel> DbSets { get; set; } = new List<ReportingServiceDbSetModel>();
        public List<ReportingServiceTableModel> TableModels { get; set; } = new List<ReportingServiceTableModel>();
        public List<ReportingServiceDatabaseTableJoinModel> Joins { get; set; } = new List<ReportingServiceDatabaseTableJoinModel>();
        public List<ReportingServiceDatabaseCalculatedFieldModel> CalculatedFields { get; set; } = new List<ReportingServiceDatabaseCalculatedFieldModel>();
        public List<ReportingServiceDatabaseHiddenFieldModel> HiddenFields { get; set; } = new List<ReportingServiceDatabaseHiddenFieldModel>();
        public List<ReportingServiceFieldRequiredJoinsModel> RequiredFieldJoins { get; set; } = new List<ReportingServiceFieldRequiredJoinsModel>();
        /// <summary>
        /// Controllers are kept as string pairs in a list, so, unlike Parameters, duplicate keys
        /// are allowed.
        /// </summary>
        public List<KeyValuePair<string, string>> ODataControllers { get; set; } = new List<KeyValuePair<string, string>>();
    }
}
