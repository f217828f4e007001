/*
 * Describes one left join from a HnameTableModel parent to a WnameTableModel child, storing both
 * tables, registering with each non-null one and adding one join field when constructed.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable HnameTableModel to ChildTable WnameTableModel
	///</summary>
	public class hname_wname_Employee_PayrollEmployee : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Each non-null table must be the expected model type, or its cast throws
		/// InvalidCastException before the join field is added.
		/// </summary>
		internal hname_wname_Employee_PayrollEmployee(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((HnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((WnameTableModel)_childTable).AddJoin(this);
			_fields.Add(new hname_wname_Employee_PayrollEmployee1());
		}

		#region IDataDictionaryJoin Implementation
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		/// <summary>
		/// Reports Left, while each neighbouring join class reports Inner; apart from the table
		/// types and the field class, this constant is what sets this join apart from them.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
		#endregion
	}
}
#pragma warning restore
