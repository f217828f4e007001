using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Models a one-to-many join from a SlookTableModel parent to a SnameTableModel child with two
	/// join fields. It uses the same pair of table models as the region join. If both joins are
	/// given the same table instances, AddJoin runs on each table once for each join object.
	/// </summary>
	public class slook_sname_CustomerTerritory_TerritoryCustomerAccounts : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal slook_sname_CustomerTerritory_TerritoryCustomerAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if(_parentTable != null) ((SlookTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((SnameTableModel)_childTable).AddJoin(this);
			// Two join fields are added in a fixed order, so Fields always holds exactly two
			// entries for this join.
			_fields.Add(new slook_sname_CustomerTerritory_TerritoryCustomerAccounts1());
			_fields.Add(new slook_sname_CustomerTerritory_TerritoryCustomerAccounts2());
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
