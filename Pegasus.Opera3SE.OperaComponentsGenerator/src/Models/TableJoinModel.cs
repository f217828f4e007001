
/*
 * Holds both sides of one join as mirrored parent and child sets, plus two join-wide members. The
 * key and field arrays start empty rather than null.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// A join between two entities as the context's model builder and the SQL joins write it.
    /// </summary>
    public class TableJoinModel
    {
        public string ParentTable { get; set; }
        public string ParentEntity { get; set; }
        public string ParentVerboseName { get; set; }
        /// <summary>
        /// Each key array can name several fields, and it stays empty until set.
        /// </summary>
        public string[] ParentPrimaryKeys { get; set; } = new string[0];
        public string[] ParentForeignKeyFields { get; set; } = new string[0];
        public bool ParentIsRequired { get; set; }
        public string ParentJoinExpression { get; set; }
        public string ParentTableJoinExpression { get; set; }
        public string ChildTable { get; set; }
        public string ChildEntity { get; set; }
        public string ChildVerboseName { get; set; }
        public string[] ChildPrimaryKeys { get; set; } = new string[0];
        public string[] ChildForeignKeyFields { get; set; } = new string[0];
        public bool ChildIsRequired { get; set; }
        public string ChildJoinExpression { get; set; }
        public string ChildTableJoinExpression { get; set; }
        /// <summary>
        /// OneToOneJoin and JoinTypeText describe the join as a whole rather than either side.
        /// </summary>
        public bool OneToOneJoin { get; set; }
        public string JoinTypeText { get; set; }
    }
}
