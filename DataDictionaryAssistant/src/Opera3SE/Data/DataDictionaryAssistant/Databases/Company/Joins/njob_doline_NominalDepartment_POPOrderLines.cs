/*
 * Describes a data-dictionary join from an NjobTableModel parent to a DolineTableModel child. The
 * constructor keeps both tables, registers the join with each non-null table through AddJoin, and
 * then adds one join-field object. The tables, the fields and the fixed DataDictionary join type
 * are exposed only through IDataDictionaryJoin.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class njob_doline_NominalDepartment_POPOrderLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal njob_doline_NominalDepartment_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// A table of another model type makes this cast throw InvalidCastException. A null
			// table stays stored but unregistered.
			if(this._parentTable != null) ((NjobTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((DolineTableModel)this._childTable).AddJoin(this);
			// This comes after registration, so Fields is still empty while either table's AddJoin
			// runs.
			_fields.Add(new njob_doline_NominalDepartment_POPOrderLines1());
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
