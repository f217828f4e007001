/*
 * Holds one field's value rules for the generated health check as plain properties with no logic.
 * Each rule is its own small object, so one property can switch a whole rule on or off. The
 * minimum and maximum rule types each serve two properties: a plain limit and a table limit.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    /// <summary>
    /// The value rules of one field; a rule left null is not checked. The literal values are
    /// already written as C# literals for the generated code.
    /// </summary>
    class DatabaseHealthCheckerFieldRuleModel
    {
        public string FieldName { get; set; }
        public string DataType { get; set; }
        public string TempVariableName { get; set; }
        public string RuleConditionSuffix { get; set; }
        public DatabaseHealthCheckEnumeratorRule EnumeratorRule { get; set; }
        public DatabaseHealthCheckMinimumValueRule MinimumValueRule { get; set; }
        /// <summary>
        /// Same type as MinimumValueRule; keeping them as separate properties lets a field carry
        /// both.
        /// </summary>
        public DatabaseHealthCheckMinimumValueRule MinimumTableValueRule { get; set; }
        public DatabaseHealthCheckMaximumValueRule MaximumValueRule { get; set; }
        public DatabaseHealthCheckMaximumValueRule MaximumTableValueRule { get; set; }
        public bool IsMandatory { get; set; }
        public string EmptyLiteralValue { get; set; }
        public DatabaseHealthCheckTextPatternRule TextPatternRule { get; set; }

        public class DatabaseHealthCheckEnumeratorRule
        {
            public string[] EnumeratorValues { get; set; }
            public string ShortlistDisplayValues { get; set; }
        }

        public class DatabaseHealthCheckMinimumValueRule
        {
            public string MinimumValue { get; set; }
        }

        public class DatabaseHealthCheckMaximumValueRule
        {
            public string MaximumValue { get; set; }
        }

        public class DatabaseHealthCheckTextPatternRule
        {
            public string RegularExpressionLiteralValue { get; set; }
        }
    }
}
