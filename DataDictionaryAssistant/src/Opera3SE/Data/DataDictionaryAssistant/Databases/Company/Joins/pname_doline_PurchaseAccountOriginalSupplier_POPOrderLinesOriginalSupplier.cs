/*
 * Defines a data-dictionary join from a PnameTableModel parent to a DolineTableModel child.
 * Construction saves both tables, registers the join with each table that is not null, and then
 * adds one join-field object. Callers reach the tables, the fields and the fixed DataDictionary
 * join type only through an IDataDictionaryJoin reference.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pname_doline_PurchaseAccountOriginalSupplier_POPOrderLinesOriginalSupplier : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pname_doline_PurchaseAccountOriginalSupplier_POPOrderLinesOriginalSupplier(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// Passing a table of another model type makes this cast throw InvalidCastException. A
			// null table is stored but not registered.
			if(this._parentTable != null) ((PnameTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// Because this runs after both AddJoin calls, Fields holds no entries while the tables
			// register the join.
			_fields.Add(new pname_doline_PurchaseAccountOriginalSupplier_POPOrderLinesOriginalSupplier1());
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
			// Returns the same underlying list on each call as a read-only view, not a copy.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
