/*
 * Turns a reporting-service field into the model for a database calculated field. It copies the
 * field name and SQL expression, and joins the other table references into one comma-separated
 * string.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    class ReportingServiceDatabaseCalculatedFieldModelMapper
    {
        public ReportingServiceDatabaseCalculatedFieldModel BuildModel(ReportingServiceFieldModel fieldModel)
        {
            return new ReportingServiceDatabaseCalculatedFieldModel()
            {
                FieldName = fieldModel.FieldName,
                SqlExpression = fieldModel.CalculatedFieldSqlExpression,
                AdditionalTableAliases = string.Join(", ", fieldModel.CalculatedFieldOtherTablesReference.Select(c => c.ToDotNetLiteralValue()))
            };
        }
    }
}
