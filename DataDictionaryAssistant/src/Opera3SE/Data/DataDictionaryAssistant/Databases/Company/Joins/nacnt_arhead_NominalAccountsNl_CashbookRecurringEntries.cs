/*
 * Defines an inner join from a NacntTableModel parent to an ArheadTableModel child, matched on two
 * join fields. The constructor stores both tables, registers the join with whichever tables are
 * non-null, and then fills the field list in a fixed order.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Starts empty, and nothing outside the constructor adds to it.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((NacntTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ArheadTableModel)_childTable).AddJoin(this);

            // The field ending in 1 is added before the one ending in 2. Fields enumerates them in
            // that order because List keeps insertion order.
            _fields.Add(new nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries1());
            _fields.Add(new nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
