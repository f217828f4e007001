/*
 * Describes the join from the zpubhist table (parent) to the whist table (child), matched on three
 * join fields. Unlike the other joins here, it reports FullOuter. The constructor stores both
 * tables, registers the join with each non-null table model, and then adds the three fields in
 * order. The explicit interface properties return these values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zpubhist_whist_SalesCorrespHistory_PayrollHistory : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal zpubhist_whist_SalesCorrespHistory_PayrollHistory(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The parent must be a ZpubhistTableModel and the child a WhistTableModel, or the cast
			// throws. A null table is left unregistered.
			if (_parentTable != null) ((ZpubhistTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((WhistTableModel)_childTable).AddJoin(this);
			_fields.Add(new zpubhist_whist_SalesCorrespHistory_PayrollHistory1());
			_fields.Add(new zpubhist_whist_SalesCorrespHistory_PayrollHistory2());
			_fields.Add(new zpubhist_whist_SalesCorrespHistory_PayrollHistory3());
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
				// FullOuter is the only join type in this set that is not Inner, and every
				// instance returns it.
				return TableJoinTypes.FullOuter;
			}
		}
	}
}
