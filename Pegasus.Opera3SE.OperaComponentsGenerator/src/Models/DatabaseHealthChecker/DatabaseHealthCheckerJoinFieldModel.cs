using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    /// <summary>
    /// One side of a field join: a field of TableName (optionally a part of it from ValueStart to
    /// ValueEnd) or, when ValueType is "Literal", a fixed value of DataType.
    /// </summary>
    class DatabaseHealthCheckerJoinFieldModel
    {
        public string TableName { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
        public string ValueStart { get; set; }
        public string ValueEnd { get; set; }
        public string DataType { get; set; }

        public bool IsLiteral => ValueType == "Literal";

        /// <summary>
        /// The SQL expression of this side for the variant, e.g. child.[ax_nacnt] or child.ax_nacnt.
        /// </summary>
        public string GetSqlExpression(string databaseVariant, string alias)
        {
            if (IsLiteral)
                return Value.ToDbmsLiteralValue(databaseVariant, DataType, true);

            var expression = alias + "." + Value.ToDbmsSqlFieldList(databaseVariant);
            var start = ValueStart.ToInt();
            if (start > 0)
            {
                var end = ValueEnd.ToInt();
                expression = expression.ToDbmsSubstring(databaseVariant, start, end >= start ? end - start + 1 : 0);
            }
            return expression;
        }

        /// <summary>
        /// The C# expression giving this side's value as key text from the named data reader.
        /// </summary>
        public string GetDataReaderExpression(string dataReaderName)
        {
            if (IsLiteral)
                return Value.EmptyIfNull().ToDotNetLiteralValue("Text");

            return $"{dataReaderName}[\"{Value}\"].ToKeyDisplayText()";
        }
    }
}
