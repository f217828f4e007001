/*
 * Holds the inner join from a CtranTableModel parent to a CtxtraTableModel child on two join
 * fields. During construction the tables are stored, each non-null table has the join added to it,
 * and then the fields are created. After that, the interface properties serve the stored
 * references directly.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Join
    /// Join between CtranTableModel and CtxtraTableModel
    /// </summary>
    public class ctran_ctxtra_StockTransaction_StockTransactionExtras : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
        /// <summary>
        /// Each table argument may be null, which skips its registration. A non-null argument must
        /// be the matching model type, or the cast throws InvalidCastException.
        /// </summary>
        internal ctran_ctxtra_StockTransaction_StockTransactionExtras(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((CtranTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CtxtraTableModel)_childTable).AddJoin(this);

			// These are added after both AddJoin calls, so Fields is empty at registration time.
			// The order of the two adds is the order Fields returns.
			_fields.Add(new ctran_ctxtra_StockTransaction_StockTransactionExtras1());
			_fields.Add(new ctran_ctxtra_StockTransaction_StockTransactionExtras2());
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
		/// Returns the constructor's list itself, exposed through the read-only interface.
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
