/*
 * Models an inner join with ApnameTableModel as parent and AtranTableModel as child, using one
 * join-field object. The tables are saved first, then each non-null table gets the join through
 * AddJoin, and the field is added last.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class apname_atran_CashbookPayeeName_CashbookTransactionsLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal apname_atran_CashbookPayeeName_CashbookTransactionsLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The casts require these exact model types. Passing another IDataDictionaryTable
            // implementation throws InvalidCastException rather than skipping registration.
            if (_parentTable != null) ((ApnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((AtranTableModel)_childTable).AddJoin(this);

            _fields.Add(new apname_atran_CashbookPayeeName_CashbookTransactionsLines1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Returns the same list instance the constructor filled, typed as a read-only collection.
        /// It holds one element.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
