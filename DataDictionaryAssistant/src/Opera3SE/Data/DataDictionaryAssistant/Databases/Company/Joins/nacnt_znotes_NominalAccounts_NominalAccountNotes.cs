/*
 * Describes the join from a NacntTableModel parent to a ZnotesTableModel child, matched on three
 * join fields and always reported as a full join. The constructor links the join to each non-null
 * table, then appends the three fields in order. The Fields property exposes that list unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Company database Join
    /// </summary>
    public class nacnt_znotes_NominalAccounts_NominalAccountNotes : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_znotes_NominalAccounts_NominalAccountNotes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A table of any type other than the cast target throws InvalidCastException; a null
            // table is skipped.
            if (_parentTable != null) ((NacntTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ZnotesTableModel)_childTable).AddJoin(this);

            // The fields are appended in numeric order, so Fields holds the entries ending in 1, 2
            // and 3 in that order, with Count 3.
            _fields.Add(new nacnt_znotes_NominalAccounts_NominalAccountNotes1());
            _fields.Add(new nacnt_znotes_NominalAccounts_NominalAccountNotes2());
            _fields.Add(new nacnt_znotes_NominalAccounts_NominalAccountNotes3());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
