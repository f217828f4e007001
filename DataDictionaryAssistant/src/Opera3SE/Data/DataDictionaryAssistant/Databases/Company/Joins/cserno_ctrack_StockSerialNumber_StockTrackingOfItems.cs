/*
 * Defines the join from a CsernoTableModel parent to a CtrackTableModel child, typed
 * LeftJoinOptional with three join fields. Construction stores the two tables, calls AddJoin on
 * each one that is not null, and appends the fields. Nothing changes them afterwards.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cserno_ctrack_StockSerialNumber_StockTrackingOfItems : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cserno_ctrack_StockSerialNumber_StockTrackingOfItems (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			// The casts tie this join to CsernoTableModel and CtrackTableModel. Passing the
			// constructor other table implementations throws InvalidCastException before any field
			// is added.
			if (_parentTable != null) ((Tables.CsernoTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtrackTableModel)_childTable).AddJoin(this);
            _fields.Add (new cserno_ctrack_StockSerialNumber_StockTrackingOfItems1 ());
            _fields.Add (new cserno_ctrack_StockSerialNumber_StockTrackingOfItems2 ());
            _fields.Add (new cserno_ctrack_StockSerialNumber_StockTrackingOfItems3 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        /// <summary>
        /// Fields returns the list itself, typed as IReadOnlyCollection, so its count is 3 after
        /// construction.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinOptional; } }
    }
}
