/*
 * Describes an inner join from a CnameTableModel parent to a ClineTableModel child on a single
 * column pair, AcCode to StockCode. The internal constructor stores both tables, registers the
 * join with each one and fills the pair list. The explicit IDataDictionaryJoin members then expose
 * that state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{	
	public class cname_cline_StockItemAssembly_BOMWOrderLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cname_cline_StockItemAssembly_BOMWOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Each non-null table is cast to its concrete model before AddJoin is called. A table
			// of another type throws InvalidCastException, and a null table skips registration for
			// that side.
			if (_parentTable != null)
				((CnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((ClineTableModel)_childTable).AddJoin(this);

			// The pair is added after both AddJoin calls, so Fields is still empty while the
			// tables register this join.
			_fields.Add(new cname_cline_StockItemAssembly_BOMWOrderLines1());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;
	}
}
