/*
 * Describes a join between a parent and a child table by its join type and the field pairs that
 * match the two tables.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryJoin
    {
        TableJoinTypes JoinType { get; }

        IDataDictionaryTable ParentTable { get; }

        IDataDictionaryTable ChildTable { get; }

        IReadOnlyCollection<IDataDictionaryJoinField> Fields { get; }
    }
}
