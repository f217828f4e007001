/*
 * Describes one inner join from a WnameTableModel parent to a HsltrnTableModel child; the
 * constructor stores both tables, calls AddJoin on each non-null one and adds one join field, and
 * the interface members only read that state back.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable WnameTableModel to ChildTable HsltrnTableModel
	///</summary>
	public class wname_hsltrn_Employee_PersonnelSalaryHistories : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A null table is stored as null and not registered, so its property returns null; a
		/// non-null one of another concrete type makes the cast throw InvalidCastException.
		/// </summary>
		internal wname_hsltrn_Employee_PersonnelSalaryHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((WnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HsltrnTableModel)_childTable).AddJoin(this);
			_fields.Add(new wname_hsltrn_Employee_PersonnelSalaryHistories1());
		}

		#region IDataDictionaryJoin Implementation
		/// <summary>
		/// Explicit implementation, so these members are reached only through an
		/// IDataDictionaryJoin reference, not through the class type.
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
		#endregion
	}
}
#pragma warning restore
