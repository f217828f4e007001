/*
 * Builds the insert text for one row of the "dstables" table from a table model. The table name,
 * group and related table are upper-cased, while the module and key field are written as given.
 * Unlike the other PDS mappers, the id is typed "Integer" rather than "Numeric". Because no field
 * is Memo, the output is a single insert line.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;

    internal class PDSTableMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int id, DDTableModel model)
        {
            return GetInsertItem(
                "dstables",
                new[]
                {
                    new Field(Fields.TableName, model[TableElement.Name].Value.ToUpper(), "Text"),
                    new Field(Fields.Module, model[TableElement.Module].Value, "Text"),
                    new Field(Fields.Group, model[TableElement.Group].Value.ToUpper(), "Text"),
                    new Field(Fields.KeyField, model[TableElement.KeyField].Value, "Text"),
                    new Field(Fields.RelatedTable, model[TableElement.RelatedTable].Value.ToUpper(), "Text"),
                    new Field(Fields.Id, id, "Integer")
                });
        }

        private static class Fields
        {
            public const string TableName = "dst_table";

            public const string Module = "dst_module";

            public const string Group = "dst_group";

            public const string KeyField = "dst_key";

            public const string RelatedTable = "dst_relat";

            public const string Id = "id";
        }
    }
}
