/*
 * Describes the join from a CstwhTableModel parent to a ChvalTableModel child, matched on two join
 * fields and always reported as a full join. The constructor registers the join with each non-null
 * table before recording the two fields.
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
    public class cstwh_chval_StockPerWarehouse_StockHistoricalStocks : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cstwh_chval_StockPerWarehouse_StockHistoricalStocks(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // During these AddJoin calls the join's Fields collection is still empty, since both
            // fields are added afterwards.
            if (_parentTable != null) ((CstwhTableModel)_parentTable).AddJoin(this);
            // ChvalTableModel is also the child type of the CwareTableModel join, so one instance
            // can receive AddJoin from both joins.
            if (_childTable != null) ((ChvalTableModel)_childTable).AddJoin(this);

            _fields.Add(new cstwh_chval_StockPerWarehouse_StockHistoricalStocks1());
            _fields.Add(new cstwh_chval_StockPerWarehouse_StockHistoricalStocks2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Exposes the list as IReadOnlyCollection; after construction Count is 2.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
