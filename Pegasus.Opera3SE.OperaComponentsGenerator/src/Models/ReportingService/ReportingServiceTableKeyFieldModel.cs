/*
 * Describes one key field: its name, verbose name, data type and the parameter name used for it.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    public class ReportingServiceTableKeyFieldModel
    {
        public string FieldName { get; set; }
        public string VerboseName { get; set; }
        public string DataType { get; set; }
        public string ParameterName { get; set; }
    }
}
