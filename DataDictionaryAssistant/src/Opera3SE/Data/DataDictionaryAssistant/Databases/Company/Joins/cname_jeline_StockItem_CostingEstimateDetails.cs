/*
 * Links a cname parent table model to a jeline child table model as a lookup join with one join
 * field. The constructor keeps both tables and registers the join with each table that is not
 * null. It then adds the field object. Callers read tables, field and join type only through an
 * IDataDictionaryJoin reference, because every member is an explicit interface implementation.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[cname] l [jeline] using [StockCode] eq [InventoryCode]
	/// </summary>
	/// <exclude />
	public class cname_jeline_StockItem_CostingEstimateDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cname_jeline_StockItem_CostingEstimateDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Throws InvalidCastException if a non-null argument is not the expected table model
			// type. A null argument is skipped, so that table gets no join and its property here
			// returns null.
			if (_parentTable != null) { ((CnameTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JelineTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new cname_jeline_StockItem_CostingEstimateDetails1());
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
