/*
 * Describes a left join from a PtranTableModel parent to a PallocTableModel child on one join
 * field, and hooks itself into both tables on construction.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ptran_palloc_PurchaseTransaction_PurchaseAllocations : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal ptran_palloc_PurchaseTransaction_PurchaseAllocations(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Parent is registered before child, and both before the field below is added, so
			// AddJoin sees this join with an empty field list.
			if (_parentTable != null) ((Tables.PtranTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.PallocTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.ptran_palloc_PurchaseTransaction_PurchaseAllocations1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		/// <summary>
		/// Every instance reports Left; the join type is not taken from the tables or fields.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
