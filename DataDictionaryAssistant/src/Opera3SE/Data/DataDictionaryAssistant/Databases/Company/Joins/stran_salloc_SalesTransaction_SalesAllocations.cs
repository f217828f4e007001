/*
 * Describes a left join from a StranTableModel parent to a SallocTableModel child on one join
 * field, registering itself with each supplied table as it is built.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class stran_salloc_SalesTransaction_SalesAllocations : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal stran_salloc_SalesTransaction_SalesAllocations(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Both tables receive this join before its field is added, so code in AddJoin that
			// reads Fields finds it empty.
			if (_parentTable != null) ((Tables.StranTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.SallocTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.stran_salloc_SalesTransaction_SalesAllocations1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		/// <summary>
		/// Hands out the internal list under a read-only type rather than a copy.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
