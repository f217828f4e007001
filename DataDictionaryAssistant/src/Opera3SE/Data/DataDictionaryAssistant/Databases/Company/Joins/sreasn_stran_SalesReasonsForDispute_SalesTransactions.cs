/*
 * Declares one inner join from a SreasnTableModel parent to a StranTableModel child. When it is
 * constructed, it stores the two tables, adds itself to each one that is not null, and adds one
 * join field. Its interface members give callers the parent, the child, that one field and the
 * Inner join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to StranTableModel from SreasnTableModel on code.
    /// </summary>
    public class sreasn_stran_SalesReasonsForDispute_SalesTransactions : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        /// <summary>
        /// Returns whatever was passed as linkedParentTable, which may be null.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal sreasn_stran_SalesReasonsForDispute_SalesTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null check guards each registration, so a join can be built with one or both
            // tables missing. The cast still throws for a non-null table of the wrong model type.
            if (_parentTable != null) ((SreasnTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((StranTableModel)_childTable).AddJoin(this);

            _fields.Add(new sreasn_stran_SalesReasonsForDispute_SalesTransactions1());

        }

    }
}
