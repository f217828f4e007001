/*
 * Represents the inner join from a SnameTableModel parent to a SallocTableModel child. Creating an
 * instance is enough to wire it up, because the constructor calls AddJoin on each non-null table.
 * Callers then read the tables, the one join field and the join type through IDataDictionaryJoin.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class sname_salloc_SalesAccountsSl_SalesAllocations : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal sname_salloc_SalesAccountsSl_SalesAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Because of this cast, any IDataDictionaryTable other than a SnameTableModel throws
			// InvalidCastException instead of being registered.
			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.SnameTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.SallocTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.sname_salloc_SalesAccountsSl_SalesAllocations1());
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
			get { return TableJoinTypes.Inner; }
		}
	}
}
