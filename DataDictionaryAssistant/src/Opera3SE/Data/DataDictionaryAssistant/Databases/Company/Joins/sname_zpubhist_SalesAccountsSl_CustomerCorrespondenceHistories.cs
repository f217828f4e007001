/*
 * Defines a one-to-many join from a SnameTableModel parent to a ZpubhistTableModel child, matched
 * on three join fields. The constructor stores both tables, passes the join to each non-null
 * table's AddJoin and adds the fields. The IDataDictionaryJoin properties only read back what
 * construction set up.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if(_parentTable != null) ((SnameTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((ZpubhistTableModel)_childTable).AddJoin(this);
			// Three field objects are added here, more than the other joins in this group. Fields
			// returns them in the order ...1, ...2, ...3.
			_fields.Add(new sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories1());
			_fields.Add(new sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories2());
			_fields.Add(new sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories3());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		/// <summary>
		/// Returns the list itself through its IReadOnlyCollection view, so Count is 3 for every
		/// instance.
		/// </summary>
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
