/*
 * Links a DodocTableModel parent to a DolineTableModel child as a data-dictionary join. The
 * constructor keeps both tables, registers the join with each table that is not null, and then
 * adds one join-field object. All members are explicit interface implementations of
 * IDataDictionaryJoin, and JoinType is fixed at DataDictionary.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class dodoc_doline_POPUncommittedDocument_POPOrderLinesUncommitted : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal dodoc_doline_POPUncommittedDocument_POPOrderLinesUncommitted(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// If the parent is a different table model, this cast throws InvalidCastException. A
			// null parent is stored but left unregistered.
			if(this._parentTable != null) ((DodocTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// This line comes after both AddJoin calls, so any read of Fields during registration
			// sees an empty list.
			_fields.Add(new dodoc_doline_POPUncommittedDocument_POPOrderLinesUncommitted1());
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
			// Every call returns the live list, viewed as read-only.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
