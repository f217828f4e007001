/*
 * Identifies a hidden field by its table's verbose name and its own.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    public class ReportingServiceDatabaseHiddenFieldModel
    {
        public string TableVerboseName { get; set; }
        public string FieldVerboseName { get; set; }
    }
}
