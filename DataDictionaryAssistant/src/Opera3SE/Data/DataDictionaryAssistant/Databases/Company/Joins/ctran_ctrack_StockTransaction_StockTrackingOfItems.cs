/*
 * Defines the join from a CtranTableModel parent to a CtrackTableModel child, typed
 * LeftJoinOptional with a single join field. Like the other joins, it calls AddJoin on each table
 * that is not null and then fills its field list.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ctran_ctrack_StockTransaction_StockTrackingOfItems : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal ctran_ctrack_StockTransaction_StockTrackingOfItems (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			if (_parentTable != null) ((Tables.CtranTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtrackTableModel)_childTable).AddJoin(this);
            // Only one field is added, so Fields holds one entry. AddJoin has already run by now,
            // so it saw the list empty.
            _fields.Add (new ctran_ctrack_StockTransaction_StockTrackingOfItems1 ());
        }
        
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// JoinType is a constant and is not derived from the tables or fields.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.LeftJoinOptional; } }
    }
}
