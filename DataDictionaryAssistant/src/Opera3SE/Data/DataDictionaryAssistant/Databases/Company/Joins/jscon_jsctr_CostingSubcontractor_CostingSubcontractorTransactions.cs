/*
 * Links a jscon parent table model to a jsctr child table model as a lookup join. Constructing it
 * stores both tables and lets each non-null table record the join through AddJoin. It then adds
 * one join field object. Afterwards the explicit IDataDictionaryJoin properties only return the
 * stored tables, the field list and a fixed join type.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jscon] l [jsctr] using [Subconnumber] eq [SubcontractorNumber]
	/// </summary>
	/// <exclude />
	public class jscon_jsctr_CostingSubcontractor_CostingSubcontractorTransactions : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Either argument may be null. That side is then not registered, and the matching property
		/// returns null.
		/// </summary>
		internal jscon_jsctr_CostingSubcontractor_CostingSubcontractorTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) { ((JsconTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JsctrTableModel)_childTable).AddJoin(this); }		
			// Added after registration, so AddJoin sees an empty Fields collection.
			_fields.Add(new jscon_jsctr_CostingSubcontractor_CostingSubcontractorTransactions1());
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
			// The same value is returned for every instance.
			get { return TableJoinTypes.Lookup; }
		}
	}
}
