/*
 * Describes a one-to-many join from a SlookTableModel parent to a SnameTableModel child, matched
 * on two join fields. The constructor stores the tables, registers the join with each non-null one
 * and fills the field list. The properties then return those values unchanged, and the join type
 * is always OneToMany.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class slook_sname_CustomerRegion_RegionCustomerAccounts : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal slook_sname_CustomerRegion_RegionCustomerAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if(_parentTable != null) ((SlookTableModel)_parentTable).AddJoin(this);
			// Unlike the parent line, this call has no space after the if, but it follows the same
			// rule: it runs only for a non-null child and needs a SnameTableModel.
			if(_childTable != null)((SnameTableModel)_childTable).AddJoin(this);
			_fields.Add(new slook_sname_CustomerRegion_RegionCustomerAccounts1());
			_fields.Add(new slook_sname_CustomerRegion_RegionCustomerAccounts2());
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
