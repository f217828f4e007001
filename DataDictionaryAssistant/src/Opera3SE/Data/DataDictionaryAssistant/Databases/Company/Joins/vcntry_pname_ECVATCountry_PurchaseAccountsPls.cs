/*
 * Defines an inner join with a VcntryTableModel parent and a PnameTableModel child. The
 * constructor links the join into each non-null table and then adds its single join field. The
 * four interface properties return what the constructor stored, with JoinType fixed at Inner.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class vcntry_pname_ECVATCountry_PurchaseAccountsPls : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal vcntry_pname_ECVATCountry_PurchaseAccountsPls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.VcntryTableModel)_parentTable).AddJoin(this);

			// With a null child, ChildTable later returns null and no PnameTableModel learns of
			// this join.
			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PnameTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.vcntry_pname_ECVATCountry_PurchaseAccountsPls1());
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
