/*
 * Links a jphead parent table model to a jeline child table model as a lookup join. Construction
 * stores both tables and registers the join with each non-null one through AddJoin. It then adds a
 * single join field. The explicit interface properties return the tables, the field list and a
 * constant join type.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jphead] l [jeline] using [CostCode] eq [CostCode]
	/// </summary>
	/// <exclude />
	public class jphead_jeline_CostingFramework_CostingEstimateDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jphead_jeline_CostingFramework_CostingEstimateDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Both tables are already stored before AddJoin runs, so during the call ParentTable
			// and ChildTable return the final values.
			if (_parentTable != null) { ((JpheadTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JelineTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new jphead_jeline_CostingFramework_CostingEstimateDetails1());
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
			// The List is exposed typed as IReadOnlyCollection. It is the same instance, not a
			// copy.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Lookup; }
		}
	}
}
