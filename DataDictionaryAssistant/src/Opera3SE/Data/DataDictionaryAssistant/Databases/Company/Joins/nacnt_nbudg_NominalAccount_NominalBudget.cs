/*
 * Links an NacntTableModel parent to an NbudgTableModel child with join type FullOuterJoin and two
 * join fields. The internal constructor stores both tables, registers this join with each, then
 * adds the fields. All reads go through the explicitly implemented IDataDictionaryJoin members.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nacnt_nbudg_NominalAccount_NominalBudget: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // nacnt
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nacnt_nbudg_NominalAccount_NominalBudget(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// A null table is stored as is but skips registration, because the null-conditional
			// call is never made. A non-null table of another type makes the cast below throw
			// InvalidCastException.
			_parentTable = linkedParentTable; // nacnt
			_childTable = linkedChildTable; // nbudg
			((NacntTableModel)_parentTable)?.AddJoin(this); // nacnt
			((NbudgTableModel)_childTable)?.AddJoin(this); // nbudg
			_fields.Add(new nacnt_nbudg_NominalAccount_NominalBudget1());
			_fields.Add(new nacnt_nbudg_NominalAccount_NominalBudget2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // nacnt

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.FullOuterJoin;
	}
}
