/*
 * Builds the model for a hidden database field by pairing names taken from the table and field
 * models.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    class ReportingServiceDatabaseHiddenFieldModelMapper
    {
        public ReportingServiceDatabaseHiddenFieldModel BuildModel(ReportingServiceTableModel table, ReportingServiceFieldModel field)
        {
            return new ReportingServiceDatabaseHiddenFieldModel()
            {
                TableVerboseName = table.EntityClassName,
                FieldVerboseName = field.PropertyName
            };
        }
    }
}
