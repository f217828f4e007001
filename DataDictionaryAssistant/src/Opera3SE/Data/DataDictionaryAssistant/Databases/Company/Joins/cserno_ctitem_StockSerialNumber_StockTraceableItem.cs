/*
 * Defines the join from a CsernoTableModel parent to a CtitemTableModel child, typed
 * LeftJoinMandatory with three join fields. It is built the same way as the
 * batch-to-traceable-item join. The constructor registers the join with each non-null table
 * through AddJoin and then adds the fields in order.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cserno_ctitem_StockSerialNumber_StockTraceableItem : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cserno_ctitem_StockSerialNumber_StockTraceableItem (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			// A null table is skipped rather than rejected, so the join can exist with one side
			// missing. The matching ParentTable or ChildTable property then returns null.
			if (_parentTable != null) ((Tables.CsernoTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtitemTableModel)_childTable).AddJoin(this);
            _fields.Add (new cserno_ctitem_StockSerialNumber_StockTraceableItem1 ());
            _fields.Add (new cserno_ctitem_StockSerialNumber_StockTraceableItem2 ());
            _fields.Add (new cserno_ctitem_StockSerialNumber_StockTraceableItem3 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinMandatory; } }
    }
}
