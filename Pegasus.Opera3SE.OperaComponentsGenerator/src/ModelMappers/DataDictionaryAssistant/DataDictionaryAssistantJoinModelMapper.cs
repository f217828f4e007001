/*
 * Builds the model for one table join. It resolves the parent and child table class names from a
 * lookup of table names, and it maps the join type label to a fixed name.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    using System.Collections.Generic;

    internal class DataDictionaryAssistantJoinModelMapper
    {
        public DataDictionaryAssistantJoinModel BuildModel(DDTableJoinModel tableJoin, Dictionary<string, string> tableClasses, List<string> fieldClassNames)
        {
            var model = new DataDictionaryAssistantJoinModel();

            // This is the same underscore pattern as the join field mapper but with no number, so
            // "A_K_B_L" is the prefix of that join's field class names, such as "A_K_B_L2".
            model.ClassName = $"{tableJoin[TableJoinElement.ParentTable].Value}_{tableJoin[TableJoinElement.ParentUpdateKeyField].Value}_{tableJoin[TableJoinElement.ChildTable].Value}_{tableJoin[TableJoinElement.ChildUpdateKeyField].Value}";
            model.Database = tableJoin.ParentDatabase[DatabaseElement.Name].Value;
            model.FieldClassNames = fieldClassNames;

            // A table name missing from tableClasses leaves the matching class name unassigned
            // rather than throwing. The lookup uses the raw table name and the dictionary's own
            // comparer.
            if (tableClasses.ContainsKey(tableJoin[TableJoinElement.ParentTable].Value))
            {
                model.ParentTableClassName = tableClasses[tableJoin[TableJoinElement.ParentTable].Value];
            }

            if (tableClasses.ContainsKey(tableJoin[TableJoinElement.ChildTable].Value))
            {
                model.ChildTableClassName = tableClasses[tableJoin[TableJoinElement.ChildTable].Value];
            }

            model.JoinType = GetJoinType(tableJoin);

            return model;
        }

        /// <summary>
        /// Four join type labels map to fixed names. Any other text, including a different spelling
        /// or spacing, gives "Unknown".
        /// </summary>
        private string GetJoinType(DDTableJoinModel tableJoin)
        {
            switch (tableJoin[TableJoinElement.JoinType].Value)
            {
                case "One to Many":
                    return "OneToMany";
                case "One to One":
                    return "OneToOne";
                case "One to Zero/One":
                    return "OneToZeroOrOne";
                case "Zero/One to Zero/One":
                    return "ZeroOrOneToZeroOrOne";
                default:
                    return "Unknown";
            }
        }
    }
}
