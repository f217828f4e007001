/*
 * Models the one-to-many join from a PprflsTableModel parent to a PnameTableModel child; it
 * mirrors the pname-to-pprfls join. Two join fields are added when the object is built. The
 * constructor is internal, so only code in the same assembly can create the join. It links itself
 * into both tables through their AddJoin methods.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The parent is registered before the child is cast. If the child cast then throws,
			// the parent's AddJoin has already been called with this unfinished object.
			if(_parentTable != null) ((PprflsTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((PnameTableModel)_childTable).AddJoin(this);
			_fields.Add(new pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts1());
			_fields.Add(new pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts2());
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
			get { return TableJoinTypes.OneToMany; }
		}
	}
}
