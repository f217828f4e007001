/*
 * Defines the join from a CstwhTableModel parent to a CtrackTableModel child, typed
 * LeftJoinOptional over two join fields. The constructor keeps the tables, registers the join with
 * each non-null one, then adds the fields. The interface properties just return what was set.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the join. Creating
        /// it is what attaches it to the tables, so a second instance for the same tables calls
        /// AddJoin on them again.
        /// </summary>
        internal cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			if (_parentTable != null) ((Tables.CstwhTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtrackTableModel)_childTable).AddJoin(this);
            _fields.Add (new cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems1 ());
            _fields.Add (new cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems2 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinOptional; } }
    }
}
