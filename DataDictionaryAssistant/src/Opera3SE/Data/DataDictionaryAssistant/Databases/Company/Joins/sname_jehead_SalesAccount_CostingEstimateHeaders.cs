/*
 * Links an sname parent table model to a jehead child table model as a lookup join. The
 * constructor stores the tables, registers the join with each non-null table through AddJoin and
 * then adds a single join field. The stored values are read back only through explicit
 * IDataDictionaryJoin properties, and the join type never varies.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Table Join for: Tables[sname] l [jehead] using [acode] eq [CustomerCode]
	/// </summary>
	/// <exclude />
	public class sname_jehead_SalesAccount_CostingEstimateHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal sname_jehead_SalesAccount_CostingEstimateHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The parent must be an SnameTableModel and the child a JeheadTableModel. A mismatched
			// non-null argument throws InvalidCastException.
			if (_parentTable != null) { ((SnameTableModel)_parentTable).AddJoin(this); }
			if (_childTable != null) { ((JeheadTableModel)_childTable).AddJoin(this); }		
			_fields.Add(new sname_jehead_SalesAccount_CostingEstimateHeaders1());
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
			// Returns the constructor's List itself, holding the field added there.
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Lookup; }
		}
	}
}
