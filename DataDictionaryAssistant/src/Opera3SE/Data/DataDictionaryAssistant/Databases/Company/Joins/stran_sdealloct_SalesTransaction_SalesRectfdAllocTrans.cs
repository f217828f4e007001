/*
 * Describes a left join from a StranTableModel parent to an SdealloctTableModel child on one join
 * field; the constructor passes the join to AddJoin on each table it is given.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class stran_sdealloct_SalesTransaction_SalesRectfdAllocTrans : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal stran_sdealloct_SalesTransaction_SalesRectfdAllocTrans(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// A null table is skipped and later returned as null; a non-null table of another
			// model type throws InvalidCastException.
			if (_parentTable != null) ((Tables.StranTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.SdealloctTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.stran_sdealloct_SalesTransaction_SalesRectfdAllocTrans1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		/// <summary>
		/// Constant for every instance, independent of the tables passed in.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
