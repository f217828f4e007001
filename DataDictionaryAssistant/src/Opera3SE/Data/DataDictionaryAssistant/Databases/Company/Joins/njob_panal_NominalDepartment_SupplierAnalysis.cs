/*
 * Describes a one-to-many join from an NjobTableModel parent to a PanalTableModel child, matched
 * on a single join field. The constructor stores both tables, passes the join to each non-null
 * table's AddJoin, and fills the field list. The explicit IDataDictionaryJoin members then return
 * those stored values and a fixed join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class njob_panal_NominalDepartment_SupplierAnalysis : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal njob_panal_NominalDepartment_SupplierAnalysis(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A non-null table of the wrong model type makes its cast throw InvalidCastException,
			// so no field is added. A null table is stored as null and skipped, so ParentTable or
			// ChildTable can return null.
			if(_parentTable != null) ((NjobTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((PanalTableModel)_childTable).AddJoin(this);
			_fields.Add(new njob_panal_NominalDepartment_SupplierAnalysis1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.OneToMany; }
		}
	}
}
