/*
 * Describes one table: its name, owning database, module and caption, its fields and joins, and
 * whether it is offered in XRL and in Reporting Services. Joins come as three collections, all
 * joins, parent joins and child joins, each holding IDataDictionaryJoin items.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryTable
    {
        string TableName { get; }

        IDataDictionaryDatabase Database { get; }

        string Module { get; }

        string ModuleShortCode { get; }

        string Caption { get; }

        IReadOnlyCollection<IDataDictionaryField> Fields { get; }

        IReadOnlyCollection<IDataDictionaryJoin> Joins { get; }

        IReadOnlyCollection<IDataDictionaryJoin> ParentJoins { get; }

        IReadOnlyCollection<IDataDictionaryJoin> ChildJoins { get; }

        bool IsAvailableInXRL { get; }

        bool IsAvailableInReportingServices { get; }
    }
}
