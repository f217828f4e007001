/*
 * Builds the insert text for one row of the "dsrepdat" table from a PDS display item model. The
 * table name comes from the item's parent table, and both it and the field name are upper-cased.
 * Several Yes/No settings in the model become Logical values, and the key position and grid
 * position are written as Numeric. The caller's id is written last.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;

    internal class PDSDataItemMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int id, DDPDSDisplayItemModel model)
        {
            return GetInsertItem(
                "dsrepdat",
                new[]
                {
                    new Field(Fields.TableName, model.ParentTable[TableElement.Name].Value.ToUpper(), "Text"),
                    new Field(Fields.FieldName, model[PDSDisplayItemElement.Field].Value.ToUpper(), "Text"),
                    new Field(Fields.KeyField, model[PDSDisplayItemElement.KeyField].Value == "Yes", "Logical"),
                    new Field(Fields.KeyFieldPosition, model[PDSDisplayItemElement.KeyFieldPosition].Value, "Numeric"),                    
                    new Field(Fields.AvailableForReporting, model[PDSDisplayItemElement.DisplayAvailability].Value == "Yes", "Logical"),
                    new Field(Fields.IsMemo, model[PDSDisplayItemElement.DisplayAvailability].Value == "Yes"
                                                                                     && model[PDSDisplayItemElement.DisplayDataOrChar].Value == "No", "Logical"),
                    new Field(Fields.Mask, model[PDSDisplayItemElement.DisplayMask].Value == "Yes", "Logical"),
                    new Field(Fields.Sql, model[PDSDisplayItemElement.SqlExpresion].Value, "Text"),
                    new Field(Fields.GridPosition, model[PDSDisplayItemElement.GridPosition].Value, "Numeric"),
                    new Field(Fields.Id, id, "Numeric")
                });
        }

        internal class Fields
        {
            public const string TableName = "dsr_table";

            public const string FieldName = "dsr_field";

            public const string KeyField = "dsr_keyfld";

            public const string KeyFieldPosition = "dsr_keyord";

            public const string AvailableForReporting = "dsr_avail";

            public const string IsMemo = "dsr_ismemo";

            public const string Mask = "dsr_mask";

            public const string Sql = "dsr_sql";

            public const string GridPosition = "dsr_posn";

            public const string Id = "id";
        }
    }
}
