/*
 * Represents one data-dictionary join between a parent table model and a child table model, and
 * exposes it only through explicit IDataDictionaryJoin members. The constructor stores both
 * tables, registers the join with each one that is not null, and then adds one join-field object.
 * JoinType always reports DataDictionary.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class cware_doline_StockWarehouse_POPOrderLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cware_doline_StockWarehouse_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// If a table of another model type is passed, this cast throws InvalidCastException. A
			// null table is stored but never registered.
			if(this._parentTable != null) ((CwareTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// This runs after both AddJoin calls, so Fields is still empty while the tables
			// register this join.
			_fields.Add(new cware_doline_StockWarehouse_POPOrderLines1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return this._childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return this._parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
