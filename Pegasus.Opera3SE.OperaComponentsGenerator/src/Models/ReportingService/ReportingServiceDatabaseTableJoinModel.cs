/*
 * Describes a join between a parent and a child table for generated entities: plural and singular
 * verbose names for both sides, join names, key expressions, key field arrays, join expressions
 * and whether the join is one-to-one. The arrays are null until assigned.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    public class ReportingServiceDatabaseTableJoinModel
    {
        public string ParentTablePluralVerboseName { get; set; }
        public string ParentTableSingularVerboseName { get; set; }
        public string ChildTableSingularVerboseName { get; set; }
        public string ChildTablePluralVerboseName { get; set; }
        public string ParentTableJoinName { get; set; }
        public string ChildTableJoinName { get; set; }
        public string PrincipalKeyExpression { get; set; }
        public string ForeignKeyExpression { get; set; }
        public bool IsOneToOneJoin { get; set; }
        public string[] ChildForeignKeyFields { get; set; }
        public string[] ParentForeignKeyFields { get; set; }
        public string[] ParentPrimaryKeys { get; set; }
        public string[] ChildPrimaryKeys { get; set; }
        public string ChildTableJoinExpression { get; set; }
        public string ParentTableJoinExpression { get; set; }
        public string ParentTable { get; set; }
        public string ChildTable { get; set; }
    }
}
