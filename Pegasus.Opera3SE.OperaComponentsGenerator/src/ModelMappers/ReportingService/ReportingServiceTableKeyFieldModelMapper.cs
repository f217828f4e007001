/*
 * Builds the reporting-service description of one table key field, taking its name, verbose name
 * and .NET type from the dictionary field, and choosing the parameter name from the table's key
 * field count.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    public class ReportingServiceTableKeyFieldModelMapper
    {
        public ReportingServiceTableKeyFieldModel BuildModel(DDFieldModel field, int keyFieldCount)
        {
            var keyModel = new ReportingServiceTableKeyFieldModel();
            keyModel.FieldName = field[FieldElement.Name].Value;
            keyModel.VerboseName = field[FieldElement.VerboseName].Value;
            keyModel.DataType = field[FieldElement.Type].Value.FromDataTypeToDotNetType(true);
            // With two or more key fields, each parameter name carries the verbose name (Code
            // gives keyCode); a count of one, zero or less gives plain key.
            if (keyFieldCount > 1)
            {
                keyModel.ParameterName = "key" + keyModel.VerboseName;
            }
            else
            {
                keyModel.ParameterName = "key";
            }

            return keyModel;
        }
    }
}
