/*
 * Models the inner join between a ZxchgTableModel parent and a PprflsTableModel child. Its
 * constructor stores both tables, calls AddJoin on each one that is not null, and appends one join
 * field. Fields later returns that same list as a read-only view.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zxchg_pprfls_SystemExchangeRate_PurchaseSupplierProfiles : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zxchg_pprfls_SystemExchangeRate_PurchaseSupplierProfiles(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.ZxchgTableModel)_parentTable).AddJoin(this);

			// A child that is not a PprflsTableModel throws InvalidCastException after the parent
			// has already registered this join.
			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PprflsTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.zxchg_pprfls_SystemExchangeRate_PurchaseSupplierProfiles1());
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
