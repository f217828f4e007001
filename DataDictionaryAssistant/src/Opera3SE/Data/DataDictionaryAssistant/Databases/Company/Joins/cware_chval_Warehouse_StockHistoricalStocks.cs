/*
 * Describes the join from a CwareTableModel parent to a ChvalTableModel child on one join field,
 * always reported as a full join. The constructor stores the tables, registers with each non-null
 * one, and only then adds the field.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Company database Join
    /// </summary>
    public class cware_chval_Warehouse_StockHistoricalStocks : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The constructor is internal, so only this assembly can build the join; either argument
        /// may be null.
        /// </summary>
        internal cware_chval_Warehouse_StockHistoricalStocks(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The partly built join is passed to AddJoin: at this point Fields is empty, and the
            // single field is added after both calls.
            if (_parentTable != null) ((CwareTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ChvalTableModel)_childTable).AddJoin(this);

            _fields.Add(new cware_chval_Warehouse_StockHistoricalStocks1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
