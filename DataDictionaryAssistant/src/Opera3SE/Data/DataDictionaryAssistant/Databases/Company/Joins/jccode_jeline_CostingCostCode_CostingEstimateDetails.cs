using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jccode] l [jeline] using [CostCode] eq [CostCode]
	/// </summary>
	/// <exclude />
	public class jccode_jeline_CostingCostCode_CostingEstimateDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jccode_jeline_CostingCostCode_CostingEstimateDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) { ((JccodeTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JelineTableModel)_childTable).AddJoin(this); }		
			// The field is added after both AddJoin calls, so while those calls run, this join's
			// Fields collection is still empty.
			_fields.Add(new jccode_jeline_CostingCostCode_CostingEstimateDetails1());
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
			// Returns the same List the constructor filled, not a copy.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Lookup; }
		}
	}
}
