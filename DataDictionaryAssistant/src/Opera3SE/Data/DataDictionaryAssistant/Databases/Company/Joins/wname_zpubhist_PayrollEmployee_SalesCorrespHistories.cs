/*
 * Describes an inner join from the wname table (parent) to the zpubhist table (child), matched on
 * three join fields. The constructor stores both tables and registers the join with each non-null
 * table model. It then appends the three fields in order. The same ZpubhistTableModel type acts as
 * parent in the zpubhist-to-whist join, so one zpubhist model can receive joins in both roles.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class wname_zpubhist_PayrollEmployee_SalesCorrespHistories : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal wname_zpubhist_PayrollEmployee_SalesCorrespHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The casts need WnameTableModel and ZpubhistTableModel. Any other table type throws
			// InvalidCastException, and null skips that side.
			if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((ZpubhistTableModel)_childTable).AddJoin(this);
			// The three fields keep this order in Fields: 1, then 2, then 3.
			_fields.Add(new wname_zpubhist_PayrollEmployee_SalesCorrespHistories1());
			_fields.Add(new wname_zpubhist_PayrollEmployee_SalesCorrespHistories2());
			_fields.Add(new wname_zpubhist_PayrollEmployee_SalesCorrespHistories3());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return _childTable;
			}
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return _parentTable;
			}
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				return TableJoinTypes.Inner;
			}
		}
	}
}
