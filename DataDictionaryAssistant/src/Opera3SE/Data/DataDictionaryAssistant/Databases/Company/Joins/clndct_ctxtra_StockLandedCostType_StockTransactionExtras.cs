/*
 * Describes one inner join in the company data dictionary, linking a ClndctTableModel parent to a
 * CtxtraTableModel child through two join fields. The internal constructor stores both tables,
 * registers the join with each table it was given, and then builds the field list. The explicit
 * IDataDictionaryJoin properties only return that stored state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Join
    /// Join between ClndctTableModel and CtxtraTableModel
    /// </summary>
    public class clndct_ctxtra_StockLandedCostType_StockTransactionExtras : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
        /// <summary>
        /// Either table may be null. A null table is skipped when registering, and its property
        /// later returns null. A non-null table of a different model type fails the cast with
        /// InvalidCastException.
        /// </summary>
        internal clndct_ctxtra_StockLandedCostType_StockTransactionExtras(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((ClndctTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CtxtraTableModel)_childTable).AddJoin(this);

			// Registration runs before these two fields are added, so Fields is still empty while
			// each AddJoin call executes. The fields are kept in the order they are added here.
			_fields.Add(new clndct_ctxtra_StockLandedCostType_StockTransactionExtras1());
			_fields.Add(new clndct_ctxtra_StockLandedCostType_StockTransactionExtras2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }
		/// <summary>
		/// Returns the same list object the constructor filled, typed as read-only, not a copy.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Inner; }
        }
    }
}
