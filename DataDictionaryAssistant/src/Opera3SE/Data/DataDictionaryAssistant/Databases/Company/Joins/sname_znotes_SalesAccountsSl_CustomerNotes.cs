/*
 * Describes a one-to-many join from a SnameTableModel parent to a ZnotesTableModel child, matched
 * on two join fields. The constructor links the join into each non-null table through AddJoin and
 * builds the fields. The explicit interface properties return the stored tables, the field list
 * and OneToMany.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class sname_znotes_SalesAccountsSl_CustomerNotes : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal sname_znotes_SalesAccountsSl_CustomerNotes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Casting to the concrete model types ties this join to SnameTableModel and
			// ZnotesTableModel. Any other IDataDictionaryTable passed in that is not null throws
			// here.
			if(_parentTable != null) ((SnameTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((ZnotesTableModel)_childTable).AddJoin(this);
			_fields.Add(new sname_znotes_SalesAccountsSl_CustomerNotes1());
			_fields.Add(new sname_znotes_SalesAccountsSl_CustomerNotes2());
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
			get { return TableJoinTypes.OneToMany; }
		}
	}
}
