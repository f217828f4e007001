/*
 * Describes one inner join from a HmarrdTableModel parent to a HnameTableModel child; the
 * constructor links it both ways by calling AddJoin on each non-null table, and the interface
 * members only read what the constructor set.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable HmarrdTableModel to ChildTable HnameTableModel
	///</summary>
	public class hmarrd_hname_MaritalStatus_PersonnelEmployees : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Filled once in the constructor with a single join field, so Fields has exactly one
		/// element once construction ends.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal hmarrd_hname_MaritalStatus_PersonnelEmployees(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The null checks let either side be absent: that side is not registered and its
			// property returns null.
			if (_parentTable != null)
				((HmarrdTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HnameTableModel)_childTable).AddJoin(this);
			_fields.Add(new hmarrd_hname_MaritalStatus_PersonnelEmployees1());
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
