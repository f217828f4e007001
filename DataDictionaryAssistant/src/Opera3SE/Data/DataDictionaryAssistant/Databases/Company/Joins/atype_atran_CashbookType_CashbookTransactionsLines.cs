/*
 * Sets up an inner join whose parent is an AtypeTableModel and whose child is an AtranTableModel,
 * linked by one join field. After storing the tables, the constructor registers the join with each
 * non-null table and then adds the field that Fields returns.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class atype_atran_CashbookType_CashbookTransactionsLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal atype_atran_CashbookType_CashbookTransactionsLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A table receives this join only through its own AddJoin call here, and a null table
            // is not registered at all.
            if (_parentTable != null) ((AtypeTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((AtranTableModel)_childTable).AddJoin(this);

            _fields.Add(new atype_atran_CashbookType_CashbookTransactionsLines1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Always returns Inner, and nothing in the class varies it.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
