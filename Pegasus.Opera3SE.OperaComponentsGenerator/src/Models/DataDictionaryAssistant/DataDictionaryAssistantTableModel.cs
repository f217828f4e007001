/*
 * Holds one table's names, caption, database and module, two availability flags kept as strings
 * rather than bools, and its list of field models, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantTableModel
    {
        public string ClassName { get; set; }
        public string TableName { get; set; }
        public string Caption { get; set; }
        public string Database { get; set; }
        public string Module { get; set; }
        public string ModuleShortCode { get; set; }
        public string IsAvailableForXRL { get; set; }
        public string IsAvailableForReportingServices { get; set; }
        public List<DataDictionaryAssistantFieldModel> Fields { get; set; }
    }
}
