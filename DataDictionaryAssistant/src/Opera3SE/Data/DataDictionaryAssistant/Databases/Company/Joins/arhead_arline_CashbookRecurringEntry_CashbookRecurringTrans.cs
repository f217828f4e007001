/*
 * Represents an inner join from an ArheadTableModel parent to an ArlineTableModel child, keyed by
 * one join field. The constructor sets both table fields before calling AddJoin on each non-null
 * table, so the join already reports its tables when it is registered, and then appends the field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class arhead_arline_CashbookRecurringEntry_CashbookRecurringTrans : IDataDictionaryJoin
    {
        /// <summary>
        /// Assigned only in the constructor. A null argument leaves the matching property null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal arhead_arline_CashbookRecurringEntry_CashbookRecurringTrans(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((ArheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ArlineTableModel)_childTable).AddJoin(this);

            _fields.Add(new arhead_arline_CashbookRecurringEntry_CashbookRecurringTrans1());
        }

        /// <summary>
        /// These are explicit interface members, reachable only through an IDataDictionaryJoin
        /// reference and not through the class type.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
