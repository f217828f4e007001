/*
 * Defines a data-dictionary join from a DoheadTableModel parent to a DolineTableModel child. The
 * constructor saves both tables, registers the join with each non-null table through AddJoin, and
 * then adds one join-field object. The tables, the fields and the fixed DataDictionary join type
 * are visible only through IDataDictionaryJoin.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class dohead_doline_POPPurchaseOrder_POPOrderLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal dohead_doline_POPPurchaseOrder_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// Any other table model here makes the cast throw InvalidCastException. A null table
			// is kept as null and is not registered.
			if(this._parentTable != null) ((DoheadTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// Because the field is added after both AddJoin calls, Fields is empty while the
			// tables record this join.
			_fields.Add(new dohead_doline_POPPurchaseOrder_POPOrderLines1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			// Returns null when the constructor was given a null child.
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
