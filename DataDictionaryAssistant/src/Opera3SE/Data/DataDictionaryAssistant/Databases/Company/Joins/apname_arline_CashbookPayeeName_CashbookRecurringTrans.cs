/*
 * Pairs an ApnameTableModel parent with an ArlineTableModel child as an inner join on a single
 * join field. Construction records the tables, hands the join to each non-null table through
 * AddJoin, and only then adds the field, so the order of those steps decides what AddJoin can
 * observe.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class apname_arline_CashbookPayeeName_CashbookRecurringTrans : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The constructor is internal, so only code in this assembly can build the join. Either
        /// table argument may be null.
        /// </summary>
        internal apname_arline_CashbookPayeeName_CashbookRecurringTrans(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((ApnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ArlineTableModel)_childTable).AddJoin(this);

            _fields.Add(new apname_arline_CashbookPayeeName_CashbookRecurringTrans1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// This is the constant Inner for every instance.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
