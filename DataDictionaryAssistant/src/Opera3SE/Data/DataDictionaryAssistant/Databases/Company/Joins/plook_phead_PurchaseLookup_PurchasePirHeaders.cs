/*
 * Describes a left join from a PlookTableModel parent to a PheadTableModel child over two join
 * fields; the constructor stores both tables and passes the join to AddJoin on each.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class plook_phead_PurchaseLookup_PurchasePirHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal plook_phead_PurchaseLookup_PurchasePirHeaders(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// A null table is left unregistered and reported as null; any non-null table must be
			// the named model type or the cast throws InvalidCastException.
			if (_parentTable != null) ((Tables.PlookTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.PheadTableModel)_childTable).AddJoin(this);

			// The order of these two adds is the order in which Fields returns them.
			_fields.Add(new JoinFields.plook_phead_PurchaseLookup_PurchasePirHeaders1());
			_fields.Add(new JoinFields.plook_phead_PurchaseLookup_PurchasePirHeaders2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
