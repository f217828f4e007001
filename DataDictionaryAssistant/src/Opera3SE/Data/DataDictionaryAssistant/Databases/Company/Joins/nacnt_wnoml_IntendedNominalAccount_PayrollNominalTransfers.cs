/*
 * Describes one data-dictionary join from the nacnt table (parent) to the wnoml table (child),
 * matched on two join fields and reported as an inner join. The internal constructor stores both
 * tables and registers the join with each table model that is not null. It then fills the field
 * list. The explicit IDataDictionaryJoin properties only return those stored values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		/// <summary>
		/// Set once by the constructor and never changed. It stays null when no child table is
		/// passed, and ChildTable then returns null.
		/// </summary>
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Each cast needs the concrete model type, so any other IDataDictionaryTable throws
			// InvalidCastException. A null table just skips registration.
			if (_parentTable != null) ((NacntTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((WnomlTableModel)_childTable).AddJoin(this);
			// The fields are added after both AddJoin calls, and the order they are added here is
			// the order callers see in Fields.
			_fields.Add(new nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers1());
			_fields.Add(new nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers2());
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
