/*
 * Builds the insert text for one row of the "dsfcntx" table, which links a field to a PDS context.
 * The table name is reached through the model's parent field and that field's parent table. The
 * table name, field name and context name are all upper-cased before the caller's id is added. The
 * output is a single insert line.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;

    internal class PDSFieldContextMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int id, DDFieldPDSContextModel model)
        {
            return GetInsertItem(
                "dsfcntx",
                new[]
                {
                    new Field(Fields.TableName, model.ParentField.ParentTable[TableElement.Name].Value.ToUpper(), "Text"),
                    new Field(Fields.FieldName, model.ParentField[FieldElement.DataItem].Value.ToUpper(), "Text"),
                    new Field(Fields.ContextName, model[FieldPDSContextElement.Name].Value.ToUpper(), "Text"),
                    new Field(Fields.Id, id, "Numeric")
                });
        }

        private static class Fields
        {
            public const string TableName = "dsx_table";

            public const string FieldName = "dsx_field";

            public const string ContextName = "dsx_cntxt";

            public const string Id = "id";
        }
    }
}
