/*
 * Carries the settings of one generated property as plain settable properties with no logic. The
 * array and list members start empty rather than null, while the string members start null until a
 * caller sets them.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// One property of a generated entity: its field, type, validation and, for join, calculated and complex fields, the expressions the entity template writes.
    /// </summary>
    public class FieldModel
    {
        public string OperaFieldName { get; set; }
        public string FriendlyFieldName { get; set; }
        public string Caption { get; set; }
        public string FieldComment { get; set; }
        public string DataType { get; set; }
        public string MetadataDataTypeName { get; set; }
        /// <summary>
        /// FieldLength and FieldDecimals are whole numbers, while StringLength is a decimal and is
        /// kept apart from them.
        /// </summary>
        public int FieldLength { get; set; }
        public int FieldDecimals { get; set; }
        public decimal StringLength { get; set; }
        public FieldTypes FieldType { get; set; }
        public bool IsHiddenField { get; set; }
        public bool NotMapped { get; set; }
        public bool MemoField { get; set; }
        public bool Required { get; set; }
        public string Range { get; set; }
        public string TextPattern { get; set; }
        /// <summary>
        /// Starts as an empty array, so a property with no obsolete names still enumerates as zero
        /// items rather than throwing.
        /// </summary>
        public string[] ObsoleteNames { get; set; } = new string[0];
        public bool GenerateObsoleteUnderscoreMember { get; set; }
        public bool VirtualPrimaryKeyExists { get; set; }
        public bool VirtualForeignKeyExists { get; set; }
        public string CollectionDataType { get; set; }
        /// <summary>
        /// Each entry pairs two names as strings, and a property can list several entries; the list
        /// starts empty.
        /// </summary>
        public List<KeyValuePair<string, string>> NavigationalPropertyPrimaryKeyFields { get; set; } = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Each element describes one field pair of the join, so a join over three fields holds
        /// three elements; starts empty.
        /// </summary>
        public List<NavigationalFieldLinkModel> NavigationalPropertyJoinFields { get; set; } = new List<NavigationalFieldLinkModel>();
        public string NavigationalPropertyContextPrefix { get; set; }
        public string NavigationalPropertyJoinCollection { get; set; }
        public string NavigationalIterationVariableName { get; set; }
        public string NavigationalPropertyParentShortlistCondition { get; set; }
        public string NavigationalPropertyJoinExpression { get; set; }
        public string NavigationalPropertyJoinExpressionForIncludeMethod { get; set; }
        public string NavigationalPropertyIsNullCondition { get; set; }
        public bool NavigationalPropertyRequiresExtensionMethodInclude { get; set; }
        /// <summary>
        /// Starts empty; an empty array means no items are listed, not that the member is unset.
        /// </summary>
        public string[] CalculatedFieldItems { get; set; } = new string[0];
        /// <summary>
        /// Each pair holds two strings, and FirstNotEmptyBaseCase is stored separately beside them
        /// rather than as a final pair.
        /// </summary>
        public KeyValuePair<string, string>[] FirstNotEmptyItems { get; set; } = new KeyValuePair<string, string>[0];
        public string FirstNotEmptyBaseCase { get; set; }
        public string SummationExpression { get; set; }
        public bool GiveLinqToEntitiesWarning { get; set; }
        public bool IncludeComputedAttribute { get; set; }
        public string ComplexValueGetExpression { get; set; }
        public string ComplexValueSetExpression { get; set; }
    }
}
