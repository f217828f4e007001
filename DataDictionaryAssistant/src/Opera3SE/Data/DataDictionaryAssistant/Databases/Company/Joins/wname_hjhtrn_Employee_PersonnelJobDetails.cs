/*
 * Describes one inner join from a WnameTableModel parent to a HjhtrnTableModel child, set up
 * entirely in the constructor by storing both tables, registering with each non-null one and
 * adding one join field.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable WnameTableModel to ChildTable HjhtrnTableModel
	///</summary>
	public class wname_hjhtrn_Employee_PersonnelJobDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Only the constructor adds to this list, once, so it always ends up holding the single
		/// join field.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// The parent registers first, then the child, both before the field is added; a non-null
		/// table that is not the matching model type makes its cast throw InvalidCastException.
		/// </summary>
		internal wname_hjhtrn_Employee_PersonnelJobDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((WnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HjhtrnTableModel)_childTable).AddJoin(this);
			_fields.Add(new wname_hjhtrn_Employee_PersonnelJobDetails1());
		}

		#region IDataDictionaryJoin Implementation
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
		#endregion
	}
}
#pragma warning restore
