/*
 * Links a jdept parent table model to a jehead child table model as a lookup join. The constructor
 * assigns both tables before passing this join to each non-null table's AddJoin, and adds the join
 * field last. Reads go through explicit IDataDictionaryJoin properties that return the stored
 * state unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jdept] l [jehead] using [DepartmentCode] eq [department]
	/// </summary>
	/// <exclude />
	public class jdept_jehead_CostingDepartment_CostingEstimateHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		/// <summary>
		/// Created at declaration, so the list already exists when the constructor body runs.
		/// Fields therefore never returns null.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jdept_jehead_CostingDepartment_CostingEstimateHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// If a JeheadTableModel is passed as the parent, the first cast throws. The parent
			// must be a JdeptTableModel.
			if (_parentTable != null) { ((JdeptTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JeheadTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new jdept_jehead_CostingDepartment_CostingEstimateHeaders1());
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
			get { return TableJoinTypes.Lookup; }
		}
	}
}
