/*
 * Describes a left join from an AentryTableModel parent to a PdealloctTableModel child on one join
 * field, and registers itself with both tables when constructed.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class aentry_pdealloct_CashbookEntryPurchaseRectify_PurchaseRectfdAllocTrans : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal aentry_pdealloct_CashbookEntryPurchaseRectify_PurchaseRectfdAllocTrans(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The cast means a table of any other model type throws InvalidCastException; a null
			// table is skipped and its property later returns null.
			if (_parentTable != null) ((Tables.AentryTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.PdealloctTableModel)_childTable).AddJoin(this);

			// This field is added after both AddJoin calls, so while registration runs this join
			// still reports no fields.
			_fields.Add(new JoinFields.aentry_pdealloct_CashbookEntryPurchaseRectify_PurchaseRectfdAllocTrans1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
