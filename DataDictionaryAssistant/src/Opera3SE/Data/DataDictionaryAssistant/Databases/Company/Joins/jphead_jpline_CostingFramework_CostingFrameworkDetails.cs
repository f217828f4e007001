/*
 * Links a jphead parent table model to a jpline child table model as a lookup join. The
 * constructor saves the two tables and calls AddJoin on each one that is not null, parent before
 * child. It then adds one join field. No member changes state after construction, and every member
 * is reachable only through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jphead] l [jpline] using [CostCode] eq [CostCode]
	/// </summary>
	/// <exclude />
	public class jphead_jpline_CostingFramework_CostingFrameworkDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		/// <summary>
		/// Set only in the constructor. It returns null through ParentTable when null was passed.
		/// </summary>
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jphead_jpline_CostingFramework_CostingFrameworkDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) { ((JpheadTableModel)_parentTable).AddJoin(this); }
			// The child must be a JplineTableModel. Any other non-null type throws
			// InvalidCastException, after the parent has already registered this join.
			if (_childTable != null) { ((JplineTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new jphead_jpline_CostingFramework_CostingFrameworkDetails1());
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
