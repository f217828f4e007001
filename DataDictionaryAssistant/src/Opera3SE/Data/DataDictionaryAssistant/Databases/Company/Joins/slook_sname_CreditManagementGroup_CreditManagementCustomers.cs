/*
 * Links a SlookTableModel parent to a SnameTableModel child as a LeftOuterJoin matched on two join
 * fields. The internal constructor wires the join into both table models before listing its
 * fields. The interface members return that stored state unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class slook_sname_CreditManagementGroup_CreditManagementCustomers: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // slook
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal slook_sname_CreditManagementGroup_CreditManagementCustomers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// The casts below run only on non-null tables, because of the null-conditional calls.
			// A table of another model type raises InvalidCastException instead of being skipped.
			_parentTable = linkedParentTable; // slook
			_childTable = linkedChildTable; // sname
			((SlookTableModel)_parentTable)?.AddJoin(this); // slook
			((SnameTableModel)_childTable)?.AddJoin(this); // sname
			_fields.Add(new slook_sname_CreditManagementGroup_CreditManagementCustomers1());
			_fields.Add(new slook_sname_CreditManagementGroup_CreditManagementCustomers2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // slook

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
