/*
 * Defines the inner join from a ZxchgTableModel parent to a PtranTableModel child. The constructor
 * is the only place state is set: it keeps both tables, registers the join with each non-null one,
 * and adds the one join field. The explicit interface members expose that state and report Inner
 * as the join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zxchg_ptran_SystemExchangeRate_PurchaseTransactions : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zxchg_ptran_SystemExchangeRate_PurchaseTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.ZxchgTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PtranTableModel)_childTable).AddJoin(this);

			// Adding the field last means each table's AddJoin receives this join while Fields is
			// still empty.
			_fields.Add(new JoinFields.zxchg_ptran_SystemExchangeRate_PurchaseTransactions1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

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
