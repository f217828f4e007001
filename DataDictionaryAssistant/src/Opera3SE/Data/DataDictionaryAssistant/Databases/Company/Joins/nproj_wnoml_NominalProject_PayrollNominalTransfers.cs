/*
 * Defines an inner join from the nproj table (parent) to the wnoml table (child) on a single join
 * field. Construction stores both tables and adds this join to each non-null table model. It then
 * records the field. The explicit interface properties only return the stored values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nproj_wnoml_NominalProject_PayrollNominalTransfers : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal nproj_wnoml_NominalProject_PayrollNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null table skips both the cast and registration. A non-null table of another model
			// type throws InvalidCastException.
			if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((WnomlTableModel)_childTable).AddJoin(this);
			// Added after registration, so the list is empty while the AddJoin calls run.
			_fields.Add(new nproj_wnoml_NominalProject_PayrollNominalTransfers1());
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
