/*
 * Describes a left join from an AentryTableModel parent to an SdealloctTableModel child on one
 * join field; constructing it links it into both table models.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class aentry_sdealloct_CashbookEntrySalesRectify_SalesRectfdAllocTrans : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal aentry_sdealloct_CashbookEntrySalesRectify_SalesRectfdAllocTrans(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Either argument may be null, which skips that registration; a non-null argument that
			// is not the expected model type fails the cast with InvalidCastException.
			if (_parentTable != null) ((Tables.AentryTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.SdealloctTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.aentry_sdealloct_CashbookEntrySalesRectify_SalesRectfdAllocTrans1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		/// <summary>
		/// Returns the internal list itself under a read-only type, not a snapshot.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
