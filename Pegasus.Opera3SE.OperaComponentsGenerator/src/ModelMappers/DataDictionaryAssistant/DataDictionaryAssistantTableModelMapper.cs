/*
 * Builds the assistant model for one table. It copies table metadata, converts descriptive values
 * and flags to literals, and maps each visible field through the field mapper. Module values are
 * converted twice: once as the name and once as the short code from Modules.GetModuleCodeFromName.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    using System.Linq;

    internal class DataDictionaryAssistantTableModelMapper
    {
        public DataDictionaryAssistantTableModel BuildModel(DDTableModel table)
        {
            var model = new DataDictionaryAssistantTableModel()
            {
                TableName = table[TableElement.TableName].Value,
                Module = table[TableElement.Module].Value.ToDotNetLiteralValue("Text"),
                ModuleShortCode = DataDictionaryHelper.Constants.Modules.GetModuleCodeFromName(table[TableElement.Module].Value).ToDotNetLiteralValue("Text"),
                Caption = table[TableElement.TableDescription].Value.ToDotNetLiteralValue("Text"),
                Database = table.ParentDatabase[DatabaseElement.Name].Value
            };

            // ToSentenceCase is applied to the raw TableName, which itself stays unconverted, and
            // the result is trimmed before "TableModel" is appended.
            model.ClassName = StringExtensionMethods.ToSentenceCase(model.TableName).Trim() + "TableModel";
            // bool.ToString gives "True" or "False" with a capital letter before the Logical
            // conversion. Only the exact value "Yes" yields true.
            model.IsAvailableForXRL = (table[TableElement.AvailableForXRL].Value == "Yes").ToString().ToDotNetLiteralValue("Logical");
            model.IsAvailableForReportingServices = (table[TableElement.AvailableForReportingServices].Value == "Yes").ToString().ToDotNetLiteralValue("Logical");

            var fieldMapper = new DataDictionaryAssistantFieldModelMapper();

            // Fields whose anonymisation type is "Yes" are left out. The rest are sorted by raw
            // field name with the default string comparer before mapping, so the output order does
            // not follow the table's field order.
            model.Fields = table.Fields
                .Where(f => f[FieldElement.AnonymisationType].Value != "Yes")
                .OrderBy(f => f[FieldElement.FieldName].Value)
                .Select(f => fieldMapper.BuildModel(f))
                .ToList();

            return model;
        }
    }
}
