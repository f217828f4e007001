/*
 * Defines the join from a CbatchTableModel parent to a CtrackTableModel child, typed
 * LeftJoinOptional over three join fields. Construction stores the tables and registers the join
 * with each table that is not null. Only then does it add the fields, so the properties read back
 * a fixed setup.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cbatch_ctrack_StockBatchNumber_StockTrackingOfItems : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cbatch_ctrack_StockBatchNumber_StockTrackingOfItems (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			if (_parentTable != null) ((Tables.CbatchTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtrackTableModel)_childTable).AddJoin(this);
            // AddJoin on both tables has already run by this point, so anything it read from
            // Fields saw an empty list. The three fields are appended in the order 1, 2, 3.
            _fields.Add (new cbatch_ctrack_StockBatchNumber_StockTrackingOfItems1 ());
            _fields.Add (new cbatch_ctrack_StockBatchNumber_StockTrackingOfItems2 ());
            _fields.Add (new cbatch_ctrack_StockBatchNumber_StockTrackingOfItems3 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinOptional; } }
    }
}
