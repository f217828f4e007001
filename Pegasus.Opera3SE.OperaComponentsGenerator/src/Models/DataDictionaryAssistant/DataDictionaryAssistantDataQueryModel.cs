/*
 * Carries one data query's class, database, module, names, caption and SQL Server view details as
 * plain settable strings; IsSQLServerViewCreated is text rather than a bool, so readers compare
 * its string value.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantDataQueryModel
    {
        public string ClassName { get; set; }
        public string Database { get; set; }
        public string Name { get; set; }
        public string Module { get; set; }
        public string ModuleShortCode { get; set; }
        public string VerboseName { get; set; }
        public string Caption { get; set; }
        public string IsSQLServerViewCreated { get; set; }
        public string SQLServerViewName { get; set; }
    }
}
