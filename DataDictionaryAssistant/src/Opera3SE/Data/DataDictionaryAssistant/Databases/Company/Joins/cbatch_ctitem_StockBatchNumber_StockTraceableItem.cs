/*
 * Describes one join between two data dictionary tables, with a CbatchTableModel as the parent and
 * a CtitemTableModel as the child, typed LeftJoinMandatory over three join fields. The constructor
 * stores both tables and hands the new join to each non-null table through its AddJoin. It then
 * fills the field list, and the explicit interface properties return these values unchanged
 * afterwards.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cbatch_ctitem_StockBatchNumber_StockTraceableItem : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cbatch_ctitem_StockBatchNumber_StockTraceableItem (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			// Each cast assumes the concrete table model type, so passing any other
			// IDataDictionaryTable throws InvalidCastException. A null table skips registration
			// and leaves that side of the join null.
			if (_parentTable != null) ((Tables.CbatchTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtitemTableModel)_childTable).AddJoin(this);
            _fields.Add (new cbatch_ctitem_StockBatchNumber_StockTraceableItem1 ());
            _fields.Add (new cbatch_ctitem_StockBatchNumber_StockTraceableItem2 ());
            _fields.Add (new cbatch_ctitem_StockBatchNumber_StockTraceableItem3 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinMandatory; } }
    }
}
