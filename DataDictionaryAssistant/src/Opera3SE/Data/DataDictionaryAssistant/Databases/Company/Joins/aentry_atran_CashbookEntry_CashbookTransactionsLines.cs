/*
 * Defines an inner join from an AentryTableModel parent to an AtranTableModel child, matched by
 * four join-field objects. The constructor stores both tables, registers the join with each table
 * that is not null, and then builds the field list that the interface properties expose.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class aentry_atran_CashbookEntry_CashbookTransactionsLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal aentry_atran_CashbookEntry_CashbookTransactionsLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each table is cast to its concrete model, so a table of any other model type makes
            // the cast throw InvalidCastException. A null table is skipped, and its property later
            // returns null.
            if (_parentTable != null) ((AentryTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((AtranTableModel)_childTable).AddJoin(this);

            // Fields are appended after the AddJoin calls, so a table that reads Fields during
            // registration sees an empty list.
            _fields.Add(new aentry_atran_CashbookEntry_CashbookTransactionsLines1());
            _fields.Add(new aentry_atran_CashbookEntry_CashbookTransactionsLines2());
            _fields.Add(new aentry_atran_CashbookEntry_CashbookTransactionsLines3());
            _fields.Add(new aentry_atran_CashbookEntry_CashbookTransactionsLines4());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
