/*
 * Defines one inner join between a parent and a child table model, which callers can reach only
 * through IDataDictionaryJoin. The constructor keeps both tables and registers the join with each
 * non-null one via AddJoin. It then builds the field list that Fields returns.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class plook_pname_PurchaseLookup_PurchaseAccountsPls : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal plook_pname_PurchaseLookup_PurchaseAccountsPls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// A parent other than a PlookTableModel throws InvalidCastException here, while a null
			// parent is simply not registered.
			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PlookTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PnameTableModel)_childTable).AddJoin(this);

			// Both join fields are added after AddJoin has run, so each table is handed this join
			// while its Fields collection is still empty.
			_fields.Add(new JoinFields.plook_pname_PurchaseLookup_PurchaseAccountsPls1());
			_fields.Add(new JoinFields.plook_pname_PurchaseLookup_PurchaseAccountsPls2());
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
