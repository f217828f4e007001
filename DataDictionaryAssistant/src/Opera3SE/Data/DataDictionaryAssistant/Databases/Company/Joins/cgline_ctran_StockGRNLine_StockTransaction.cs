/*
 * Defines the join from a CglineTableModel parent to a CtranTableModel child, with two join
 * fields. Its join type is RightJoinInventoryTransaction, not one of the left join types the other
 * joins here report. The constructor wires the join into both tables before filling its fields.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cgline_ctran_StockGRNLine_StockTransaction : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        
        internal cgline_ctran_StockGRNLine_StockTransaction (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
			if (_parentTable != null) ((Tables.CglineTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CtranTableModel)_childTable).AddJoin(this);
            _fields.Add (new cgline_ctran_StockGRNLine_StockTransaction1 ());
            _fields.Add (new cgline_ctran_StockGRNLine_StockTransaction2 ());
        }
        
        /// <summary>
        /// These members are explicit interface implementations, so they are reachable only through
        /// an IDataDictionaryJoin reference, not through a variable of this class type.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable;} }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable;} }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.RightJoinInventoryTransaction; } }
    }
}
