/*
 * Defines the four cardinalities a parent-to-child table join can have, plus alias names that the
 * dictionary's joins use for them. Each alias shares the numeric value of one of the four base
 * members, so code reading an alias gets the base cardinality directly. Most aliases, including
 * outer, right and many-to-many names, collapse to OneToMany.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Cardinality of a join between parent and child tables.
    /// </summary>
    public enum TableJoinTypes
    {
        /// <summary>
        /// Implicit values run from zero: OneToMany 0, OneToOne 1, OneToZeroOrOne 2,
        /// ZeroOrOneToZeroOrOne 3.
        /// </summary>
        OneToMany,
        OneToOne,
        OneToZeroOrOne,
        /// <summary>
        /// No alias points here, so only this name produces the value 3.
        /// </summary>
        ZeroOrOneToZeroOrOne,

        // Other names the dictionary's joins use for these join types.
        And = OneToMany,
        /// <summary>
        /// Aliases are equal to their target, so Enum.Parse of "LeftJoin" yields 0 and compares
        /// equal to OneToMany, while ToString on 0 may print any name sharing that value.
        /// </summary>
        Association = OneToMany,
        Base = OneToMany,
        Child = OneToMany,
        DataDictionary = OneToMany,
        Empty = OneToMany,
        fcOneToMany = OneToMany,
        FullJoin = OneToMany,
        FullOuter = OneToMany,
        FullOuterJoin = OneToMany,
        INNER = OneToMany,
        Inner = OneToMany,
        INNERJOIN = OneToMany,
        InnerJoin = OneToMany,
        innerJoin = OneToMany,
        InnerJoinExpression = OneToMany,
        JOIN_TYPE_JOIN = OneToMany,
        JOIN_TYPE_LEFT_OUTER_JOIN = OneToMany,
        Left = OneToMany,
        LeftJoin = OneToMany,
        LeftJoinMandatory = OneToMany,
        LeftJoinOptional = OneToMany,
        LeftOuterJoin = OneToMany,
        Lookup = OneToMany,
        Mand = OneToMany,
        ManyToMany = OneToMany,
        ManyToOne = OneToMany,
        MasterTransactions = OneToMany,
        Opt = OneToMany,
        OptionalParent = OneToMany,
        Outer = OneToMany,
        OutputPreferringLeft = OneToMany,
        ParentOnChildKey = OneToMany,
        Restricted = OneToMany,
        RightJoin = OneToMany,
        RightJoinInventoryTransaction = OneToMany,
        SourceOrHavingPreferringLeft = OneToMany,
        Standard = OneToMany,
        TableJoinStandardHasMany = OneToMany,
        /// <summary>
        /// Only these two aliases map somewhere other than OneToMany.
        /// </summary>
        fcOneToOne = OneToOne,
        fcZeroOrOneToOne = OneToZeroOrOne
    }
}
