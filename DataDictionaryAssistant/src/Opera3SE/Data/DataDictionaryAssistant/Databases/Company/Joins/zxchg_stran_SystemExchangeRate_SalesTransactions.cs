/*
 * Declares one inner join from a ZxchgTableModel parent to a StranTableModel child. The
 * constructor stores the tables, adds this join to each table that is not null, and then adds one
 * join field. The interface members return what was stored.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to StranTableModel from ZxchgTableModel on curr.
    /// </summary>
    public class zxchg_stran_SystemExchangeRate_SalesTransactions : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Always Inner, independent of the tables supplied.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal zxchg_stran_SystemExchangeRate_SalesTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((ZxchgTableModel)_parentTable).AddJoin(this);
            // StranTableModel is also the child in other joins, so it may receive several AddJoin
            // calls, one for each join built on it.
            if (_childTable != null) ((StranTableModel)_childTable).AddJoin(this);

            // This is the only place a field is added, so Fields always ends with one item.
            _fields.Add(new zxchg_stran_SystemExchangeRate_SalesTransactions1());

        }

    }
}
