/*
 * Links an NprojTableModel parent to a DolineTableModel child as a data-dictionary join. The
 * constructor stores both tables, lets each non-null table record the join, and then adds a single
 * join-field object. All members are explicit IDataDictionaryJoin implementations, and JoinType
 * always returns DataDictionary.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nproj_doline_NominalProject_POPOrderLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nproj_doline_NominalProject_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// If the parent is not an NprojTableModel, this cast throws InvalidCastException. A
			// null parent is kept as null and never registered.
			if(this._parentTable != null) ((NprojTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// The field is added after both AddJoin calls, so registration sees an empty Fields
			// list.
			_fields.Add(new nproj_doline_NominalProject_POPOrderLines1());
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
