/*
 * Defines the join from a CwareTableModel parent to a CstwhTableModel child, typed
 * LeftJoinOptional over one join field. The child type here is the parent in the
 * stock-per-warehouse-to-tracking join. A CstwhTableModel instance can therefore take part in
 * joins on both sides.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cware_cstwh_StockWarehouse_StockPerWarehouses : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cware_cstwh_StockWarehouse_StockPerWarehouses (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			if (_parentTable != null) ((Tables.CwareTableModel)_parentTable).AddJoin(this);
			// The child cast targets CstwhTableModel, so another table type throws
			// InvalidCastException. A null child is skipped, leaving ChildTable null.
			if (_childTable != null) ((Tables.CstwhTableModel)_childTable).AddJoin(this);
            _fields.Add (new cware_cstwh_StockWarehouse_StockPerWarehouses1 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinOptional; } }
    }
}
