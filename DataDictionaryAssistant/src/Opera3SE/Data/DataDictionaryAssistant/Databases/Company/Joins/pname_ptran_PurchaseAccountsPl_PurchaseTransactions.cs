/*
 * Models an inner join from a PnameTableModel parent to a PtranTableModel child. The constructor
 * must receive those concrete types or null, because it casts each table to call AddJoin. It adds
 * a single join field afterwards, and the explicit interface properties return the stored state
 * unchanged.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pname_ptran_PurchaseAccountsPl_PurchaseTransactions : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pname_ptran_PurchaseAccountsPl_PurchaseTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PnameTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PtranTableModel)_childTable).AddJoin(this);

			// Only one field defines this join, and it is appended after both tables have
			// registered the join.
			_fields.Add(new JoinFields.pname_ptran_PurchaseAccountsPl_PurchaseTransactions1());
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

		/// <summary>
		/// The join kind is fixed at Inner, and nothing passed to the constructor changes it.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Inner; }
		}
	}
}
