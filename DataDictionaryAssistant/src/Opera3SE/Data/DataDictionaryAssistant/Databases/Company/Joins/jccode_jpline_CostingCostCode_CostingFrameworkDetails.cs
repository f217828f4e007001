/*
 * Links a jccode parent table model to a jpline child table model as a lookup join. The
 * constructor stores both tables, then has each non-null table record the join through AddJoin,
 * and then adds one join field. The four explicit interface properties then return those stored
 * values, and the join type is a constant.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[jccode] l [jpline] using [CostCode] eq [CostCode]
	/// </summary>
	/// <exclude />
	public class jccode_jpline_CostingCostCode_CostingFrameworkDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Because it is internal, only code in the same assembly can create the join. Creating it
		/// changes the tables passed in through AddJoin, as well as this object.
		/// </summary>
		internal jccode_jpline_CostingCostCode_CostingFrameworkDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) { ((JccodeTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JplineTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new jccode_jpline_CostingCostCode_CostingFrameworkDetails1());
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
			// Every instance reports Lookup, whatever tables it was given.
			get { return TableJoinTypes.Lookup; }
		}
	}
}
