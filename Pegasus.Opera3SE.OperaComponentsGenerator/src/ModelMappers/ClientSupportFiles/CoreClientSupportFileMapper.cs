/*
 * Turns a table name and a set of typed Field values into FoxPro-style insert text for the derived
 * mappers. GetInsertItem joins the field names into the column list and formats each value through
 * GetInsertFormattedValue, which relies on ToFoxproLiteralValue. A Memo value longer than 1000
 * characters is inserted as empty text. A separate replace statement carrying the full value then
 * follows for that field, and every line ends in CRLF.
 */
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using DataDictionaryHelper.ExtensionMethods;

    public abstract class CoreClientSupportFileMapper : CoreMapper
    {
        /// <summary>
        /// Values are joined with ", " exactly as given, with no formatting or quoting. Unlike
        /// GetInsertItem, the result has no trailing line break.
        /// </summary>
        protected string GetInsertStatement(string tableName, string fieldList, params string[] values)
        {
            return "Insert Into " + tableName + " (" + fieldList + ") Values (" + string.Join(", ", values) + ")";
        }

        protected string GetInsertItem(string tableName, params Field[] values)
        {
            var insertStatement = "Insert Into " + tableName + " (" + string.Join(", ", values.Select(f => { return f.FieldName; })) + ") Values ("
                                    + string.Join(", ", values.Select(f => { return this.GetInsertFormattedValue(f.Value, f.DataType); })) + ")\r\n";

            // This filter uses the same condition as GetInsertFormattedValue, so each field
            // inserted as empty gets exactly one replace statement. For example, a 1500-character
            // Memo comment yields the insert line plus one replace line.
            foreach (var memoField in values.Where(v => { return v.DataType == "Memo" && v.Value.Length > 1000; }))
            {
                insertStatement += memoField.Value.ToFoxproMemoReplaceStatement(tableName, memoField.FieldName) + "\r\n";
            }

            return insertStatement;
        }

        private string GetInsertFormattedValue(string value, string dataType)
        {
            //if the value is memo type and exceeds max length then pass in a string.empty to form a valid insert statement
            //the FoxproMemo replace statement should contain the actual value
            if (dataType == "Memo" && value.Length > 1000)
            {
                // The placeholder is formatted as Text rather than Memo, which keeps the insert
                // valid while the real value travels in the replace statement.
                return string.Empty.ToFoxproLiteralValue("Text", false);
            }

            return value.ToFoxproLiteralValue(dataType, true);
        }

        /// <summary>
        /// Field holds one column's name, its value as a string, and a type tag ("Text", "Memo",
        /// "Numeric", "Integer" or "Logical" in these mappers) that selects how the literal is
        /// formatted. The int and bool constructors store ToString() results, so a bool arrives at
        /// formatting as "True" or "False".
        /// </summary>
        protected class Field
        {
            public Field(string fieldName, string value, string dataType)
            {
                this.FieldName = fieldName;
                this.Value = value;
                this.DataType = dataType;
            }

            public Field(string fieldName, int value, string dataType)
            {
                this.FieldName = fieldName;
                this.Value = value.ToString();
                this.DataType = dataType;
            }

            public Field(string fieldName, bool value, string dataType)
            {
                this.FieldName = fieldName;
                this.Value = value.ToString();
                this.DataType = dataType;
            }

            public string FieldName { get; set; }

            public string Value { get; set; }

            public string DataType { get; set; }
        }
    }
}
