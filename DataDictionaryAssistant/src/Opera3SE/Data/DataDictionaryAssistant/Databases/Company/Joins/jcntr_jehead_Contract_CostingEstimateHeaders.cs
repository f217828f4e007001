/*
 * Links a jcntr parent table model to a jehead child table model as a lookup join. Building an
 * instance registers the join with each non-null table through AddJoin, parent first, and then
 * adds one join field. The explicit IDataDictionaryJoin properties expose the stored tables, the
 * field list and a fixed join type.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jcntr] l [jehead] using [ContractCode] eq [Contract]
	/// </summary>
	/// <exclude />
	public class jcntr_jehead_Contract_CostingEstimateHeaders : IDataDictionaryJoin
	{
		/// <summary>
		/// Set only in the constructor. It stays null when the caller passes null for that side.
		/// </summary>
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jcntr_jehead_Contract_CostingEstimateHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Each cast must match the concrete model type, or an InvalidCastException stops
			// construction before the join field is added.
			if (_parentTable != null) { ((JcntrTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JeheadTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new jcntr_jehead_Contract_CostingEstimateHeaders1());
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
