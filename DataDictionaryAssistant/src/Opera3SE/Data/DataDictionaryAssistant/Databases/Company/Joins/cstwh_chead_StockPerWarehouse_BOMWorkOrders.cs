/*
 * Defines an inner join from CstwhTableModel to CheadTableModel that uses two column pairs,
 * WarehouseCode to WarehouseCode and then StockCode to AssemblyCode. The constructor stores the
 * tables, registers with each non-null one and then appends both pairs. The interface members then
 * expose this fixed state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{	
	public class cstwh_chead_StockPerWarehouse_BOMWorkOrders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cstwh_chead_StockPerWarehouse_BOMWorkOrders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Casting to CstwhTableModel and CheadTableModel means that passing other table types
			// throws, while a null argument skips that registration.
			if (_parentTable != null)
				((CstwhTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((CheadTableModel)_childTable).AddJoin(this);

			// The pairs are appended in this order, and Fields enumerates the list in the same
			// order: warehouse first, then stock against assembly.
			_fields.Add(new cstwh_chead_StockPerWarehouse_BOMWorkOrders1());
			_fields.Add(new cstwh_chead_StockPerWarehouse_BOMWorkOrders2());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;
	}
}
