/*
 * Describes one inner join from a WparmTableModel parent to a HsltrnTableModel child, built by
 * storing both tables, registering with each non-null one and adding a single join field.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable WparmTableModel to ChildTable HsltrnTableModel
	///</summary>
	public class wparm_hsltrn_PayrollOption_PersonnelSalaryHistories : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Registration happens before the field is added, so AddJoin sees an empty Fields
		/// collection; a non-null table of the wrong model type makes its cast throw
		/// InvalidCastException.
		/// </summary>
		internal wparm_hsltrn_PayrollOption_PersonnelSalaryHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((WparmTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HsltrnTableModel)_childTable).AddJoin(this);
			_fields.Add(new wparm_hsltrn_PayrollOption_PersonnelSalaryHistories1());
		}

		#region IDataDictionaryJoin Implementation
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		/// <summary>
		/// Hands out the private list itself, not a copy, and it holds the one field added in the
		/// constructor.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
		#endregion
	}
}
#pragma warning restore
