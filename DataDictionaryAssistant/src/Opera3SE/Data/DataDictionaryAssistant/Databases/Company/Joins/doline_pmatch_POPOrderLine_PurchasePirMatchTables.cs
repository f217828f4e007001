/*
 * Describes one join from a DolineTableModel parent to a PmatchTableModel child. The constructor
 * stores both tables, passes this join to each table's AddJoin, and then fills the list with two
 * join-field objects. The explicit IDataDictionaryJoin members return that state as it stands.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class doline_pmatch_POPOrderLine_PurchasePirMatchTables: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Either table may be null, because the null-conditional call then skips AddJoin. A
        /// non-null table of any other type makes the cast throw InvalidCastException. Only code in
        /// the same assembly can call this internal constructor.
        /// </summary>
        internal doline_pmatch_POPOrderLine_PurchasePirMatchTables(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((DolineTableModel)_parentTable)?.AddJoin(this);
            ((PmatchTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new doline_pmatch_POPOrderLine_PurchasePirMatchTables1());
            _fields.Add(new doline_pmatch_POPOrderLine_PurchasePirMatchTables2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
