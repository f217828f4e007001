/*
 * Describes a left join from a ZwximbTableModel parent to a ZwximsdhTableModel child on one join
 * field, and registers itself with both tables during construction.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zwximb_zwximsdh_SystemPwxBatchHeader_PegasusWebXchangePwxOrderHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal zwximb_zwximsdh_SystemPwxBatchHeader_PegasusWebXchangePwxOrderHeaders(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The null checks stop AddJoin being called on a missing table, which would throw
			// NullReferenceException; a table of the wrong model type throws InvalidCastException.
			if (_parentTable != null) ((Tables.ZwximbTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.ZwximsdhTableModel)_childTable).AddJoin(this);

			// This field is added only after registration, so the join exposes no fields while
			// AddJoin runs.
			_fields.Add(new JoinFields.zwximb_zwximsdh_SystemPwxBatchHeader_PegasusWebXchangePwxOrderHeaders1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
