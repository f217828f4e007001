/*
 * Models an inner join from a CstwhTableModel parent to a CtranTableModel child on two join
 * fields. Its constructor saves both tables, calls AddJoin with this join on whichever are
 * non-null, then appends the two fields; the explicitly implemented members below are reachable
 * only through an IDataDictionaryJoin reference and merely return that state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cstwh_ctran_StockPerWarehouse_StockTransactions : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Passing null for a table is allowed and just skips its registration.
        /// </summary>
        internal cstwh_ctran_StockPerWarehouse_StockTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CstwhTableModel)_parentTable).AddJoin(this);

            // A non-null child that is not a CtranTableModel makes this cast throw
            // InvalidCastException.
            if (_childTable != null)
                ((CtranTableModel)_childTable).AddJoin(this);

            // The order of these two adds is the order Fields enumerates them.
            _fields.Add(new JoinFields.cstwh_ctran_StockPerWarehouse_StockTransactions1());
            _fields.Add(new JoinFields.cstwh_ctran_StockPerWarehouse_StockTransactions2());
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
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
