/*
 * Describes one generated entity property, whether a database column, a navigation to another
 * table or a calculated SQL expression, with its type, comments, hidden flag, foreign
 * decimal-place settings and default literal.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceFieldModel
    {
        public enum FieldTypes
        {
            DatabaseField,
            NavigationalField,
            CalculatedField
        }
        public FieldTypes FieldType { get; set; }
        public string FieldName { get; set; }
        public string PropertyName { get; set; }
        public string DataType { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// A string held separately from FieldType; nothing in this class keeps the two consistent.
        /// </summary>
        public string Calculated { get; set; }
        public bool NavigationFieldIsCollection { get; set; }
        public bool IsHidden { get; set; }
        public string CalculatedFieldSqlExpression { get; set; }
        /// <summary>
        /// Names of other tables the calculated expression refers to; null until assigned.
        /// </summary>
        public string[] CalculatedFieldOtherTablesReference { get; set; }
        public string ForeignDecimalPlaces { get; set; }
        public string ForeignDecimalCondtion { get; set; }
        /// <summary>
        /// Only found in BOMDETAIL.QTYISSUD
        /// </summary>
        public string FactoredQtyDPS { get; set; }
        public string DefaultLiteral { get; set; }
    }
}
