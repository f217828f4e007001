/*
 * Describes a left join from a CglineTableModel parent to a CbatchTableModel child matched on two
 * join fields, registering itself with each table that is supplied.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class cgline_cbatch_StockGRNLine_StockBatchNumbers : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal cgline_cbatch_StockGRNLine_StockBatchNumbers(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Registration happens before any field is added, so a table inspecting this join
			// inside AddJoin sees an empty Fields collection.
			if (_parentTable != null) ((Tables.CglineTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.CbatchTableModel)_childTable).AddJoin(this);

			// The list keeps insertion order, so Fields yields field 1 before field 2.
			_fields.Add(new JoinFields.cgline_cbatch_StockGRNLine_StockBatchNumbers1());
			_fields.Add(new JoinFields.cgline_cbatch_StockGRNLine_StockBatchNumbers2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
