/*
 * Builds the insert text for one row of the "dsfields" table. It holds the upper-cased name of the
 * field's parent table, the upper-cased data item name, and the caller's id written as Numeric. No
 * field is Memo, so no replace statements follow.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;

    internal class PDSFieldMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int id, DDFieldModel model)
        {
            return GetInsertItem(
                "dsfields",
                new[]
                {
                    new Field(Fields.TableName, model.ParentTable[TableElement.Name].Value.ToUpper(), "Text"),
                    new Field(Fields.FieldName, model[FieldElement.DataItem].Value.ToUpper(), "Text"),
                    new Field(Fields.Id, id, "Numeric")
                });
        }

        private static class Fields
        {
            public const string TableName = "dsf_table";

            public const string FieldName = "dsf_field";

            public const string Id = "id";
        }
    }
}
