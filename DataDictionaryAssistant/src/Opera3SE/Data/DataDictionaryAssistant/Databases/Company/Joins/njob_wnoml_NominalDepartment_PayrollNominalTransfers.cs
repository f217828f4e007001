/*
 * Defines an inner join from the njob table (parent) to the wnoml table (child), matched on a
 * single join field. The constructor keeps both tables, registers the join with whichever of them
 * is not null, and then adds its one field. The explicit interface properties return these stored
 * values unchanged.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class njob_wnoml_NominalDepartment_PayrollNominalTransfers : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		/// <summary>
		/// Null when no parent table is given. ParentTable then returns null and no parent model
		/// receives this join.
		/// </summary>
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal njob_wnoml_NominalDepartment_PayrollNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The cast needs an NjobTableModel. A different table type throws InvalidCastException
			// before the field list is filled.
			if (_parentTable != null) ((NjobTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((WnomlTableModel)_childTable).AddJoin(this);
			_fields.Add(new njob_wnoml_NominalDepartment_PayrollNominalTransfers1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return _childTable;
			}
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return _parentTable;
			}
		}

		/// <summary>
		/// Returns the backing list itself, which holds only the one field added in the
		/// constructor.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				return TableJoinTypes.Inner;
			}
		}
	}
}
