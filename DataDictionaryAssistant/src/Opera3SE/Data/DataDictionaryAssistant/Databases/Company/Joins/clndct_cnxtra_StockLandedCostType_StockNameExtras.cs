/*
 * Describes an inner join from a ClndctTableModel parent to a CnxtraTableModel child over two join
 * fields. The constructor records the tables, registers the join on each non-null side via
 * AddJoin, and only then adds the fields; after that, nothing in the class changes its state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class clndct_cnxtra_StockLandedCostType_StockNameExtras : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        /// <summary>
        /// Filled once in the constructor with two entries and not changed afterwards by this
        /// class.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal clndct_cnxtra_StockLandedCostType_StockNameExtras(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The cast requires a ClndctTableModel; any other non-null table type throws
            // InvalidCastException, while null skips registration.
            if (_parentTable != null)
                ((ClndctTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CnxtraTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.clndct_cnxtra_StockLandedCostType_StockNameExtras1());
            _fields.Add(new JoinFields.clndct_cnxtra_StockLandedCostType_StockNameExtras2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                // Fixed value; the tables passed in do not affect the join type.
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
