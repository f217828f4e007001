using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    /// <summary>
    /// A referential check of the checked table against ToTable: FromFieldList and ToFieldList are
    /// the join's field pairs in matching order.
    /// </summary>
    class DatabaseHealthCheckerOrphanValidationModel
    {
        public string ToTable { get; set; }
        public string KeyFieldList { get; set; }
        public string KeyFieldCaptionList { get; set; }
        public string ChildHasParentCondition { get; set; }
        public bool AllowBlankForeignKeys { get; set; }
        public List<DatabaseHealthCheckerJoinFieldModel> FromFieldList { get; set; } = new List<DatabaseHealthCheckerJoinFieldModel>();
        public List<DatabaseHealthCheckerJoinFieldModel> ToFieldList { get; set; } = new List<DatabaseHealthCheckerJoinFieldModel>();

        /// <summary>
        /// e.g. child.[ax_nacnt] = parent.[na_acnt] and child.[ax_ncntr] = parent.[na_cntr]
        /// </summary>
        public string GetJoinExpression(string databaseVariant, string childAlias, string parentAlias)
        {
            return string.Join(" and ", FromFieldList.Select((from, i) =>
                from.GetSqlExpression(databaseVariant, childAlias).ToDbmsEqualsCondition(databaseVariant, ToFieldList[i].GetSqlExpression(databaseVariant, parentAlias))));
        }

        /// <summary>
        /// Where blank foreign keys are allowed, only rows with some part of the key filled are
        /// checked: "and (child.[a] &lt;&gt; '' or child.[b] &lt;&gt; '')". Otherwise empty.
        /// </summary>
        public string GetForeignKeyNotEmptyCondition(string databaseVariant, string childAlias, string separator = "")
        {
            var fields = FromFieldList.Where(f => !f.IsLiteral).ToList();
            if (!AllowBlankForeignKeys || fields.Count == 0)
                return string.Empty;

            return $"{separator} (" + string.Join(" or ", fields.Select(f =>
                f.GetSqlExpression(databaseVariant, childAlias).ToDbmsNotEqualsCondition(databaseVariant, string.Empty.ToDbmsLiteralValue(databaseVariant, f.DataType)))) + ")";
        }

        /// <summary>
        /// The join's own condition (which child rows have this parent), or empty when it has none.
        /// </summary>
        public string GetCorrectParentTableCondition(string databaseVariant, string childAlias, string separator = "")
        {
            if (string.IsNullOrEmpty(ChildHasParentCondition))
                return string.Empty;

            return $"{separator} ({ChildHasParentCondition})";
        }
    }
}
