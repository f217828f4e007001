/*
 * Builds a documentation model for a table: its raw name, row class and description, plus its
 * fields.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.Documentation
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation;

    using System.Linq;

    public class DocumentationTableModelMapper
    {
        public DocumentationTableModel BuildModel(DDTableModel table)
        {
            var model = new DocumentationTableModel();

            model.OperaTableName = table[TableElement.TableName].Value;
            model.FriendlyTableRowName = table[TableElement.TableRowClass].Value;
            model.Caption = table[TableElement.TableDescription].Value;

            var fieldMapper = new DocumentationFieldModelMapper();

            // Anonymised fields ("Yes") are dropped. Unlike the assistant table mapper, the
            // remaining fields keep the table's own order and are not sorted.
            model.Fields = table.Fields.Where(f => f[FieldElement.AnonymisationType].Value != "Yes").Select(f => fieldMapper.BuildModel(f)).ToList();

            return model;
        }
    }
}
