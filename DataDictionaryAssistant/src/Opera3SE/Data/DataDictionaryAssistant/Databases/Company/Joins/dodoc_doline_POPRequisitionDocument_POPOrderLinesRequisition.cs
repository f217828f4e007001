/*
 * Describes one data-dictionary join from a DodocTableModel parent to a DolineTableModel child.
 * Construction stores both tables, lets each non-null table record the join through AddJoin, and
 * then adds a single join-field object. Callers read the tables, fields and join type only through
 * an IDataDictionaryJoin reference.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class dodoc_doline_POPRequisitionDocument_POPOrderLinesRequisition : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal dodoc_doline_POPRequisitionDocument_POPOrderLinesRequisition(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// A parent of any other model type makes this cast throw InvalidCastException. A null
			// parent skips registration, and ParentTable then returns null.
			if(this._parentTable != null) ((DodocTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// The field is added after registration, so Fields is empty during either AddJoin
			// call.
			_fields.Add(new dodoc_doline_POPRequisitionDocument_POPOrderLinesRequisition1());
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
			// This returns the same list instance on every call, so callers get a read-only view
			// of it, not a copy.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
