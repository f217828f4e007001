/*
 * Describes one table for the reporting service: names, caption, entity and OData controller
 * naming, DbSet name, include and update-key settings, plus its fields, joins, permissions and key
 * fields. Switches such as Minimal and AvailableInReportingServices are held as strings, not
 * bools.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceTableModel
    {
        public string TableName { get; set; }
        public string TableCaption { get; set; }
        public string EntityNamespace { get; set; }
        public string EntityClassName { get; set; }
        public string ODataControllerNamespace { get; set; }
        public string ODataControllerName { get; set; }
        public string DbSetName { get; set; }
        public string Minimal { get; set; }
        public string MandatoryIncludes { get; set; }
        public string UpdateKeyField { get; set; }
        public string MandatoryIncludeTableNames { get; set; }
        public string AvailableInReportingServices { get; set; }
        /// <summary>
        /// These four lists start empty, so a table with no fields, joins, permissions or keys has
        /// empty lists rather than null.
        /// </summary>
        public List<ReportingServiceFieldModel> Fields { get; set; } = new List<ReportingServiceFieldModel>();
        public List<ReportingServiceDatabaseTableJoinModel> Joins { get; set; } = new List<ReportingServiceDatabaseTableJoinModel>();
        public List<ReportingServicePermissionModel> Permissions { get; set; } = new List<ReportingServicePermissionModel>();

        public List<ReportingServiceTableKeyFieldModel> KeyFields { get; set; } = new List<ReportingServiceTableKeyFieldModel>();
    }
}
