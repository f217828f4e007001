/*
 * Describes one inner join from a HethncTableModel parent to a HnameTableModel child, holding both
 * tables and a list with one join field, and registers itself with each supplied table when built.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable HethncTableModel to ChildTable HnameTableModel
	///</summary>
	public class hethnc_hname_EthnicOrigin_PersonnelEmployees : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Stores both tables first, then registers with the parent and then the child, then adds
		/// the field; a non-null table of the wrong concrete type makes its cast throw
		/// InvalidCastException.
		/// </summary>
		internal hethnc_hname_EthnicOrigin_PersonnelEmployees(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((HethncTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HnameTableModel)_childTable).AddJoin(this);
			_fields.Add(new hethnc_hname_EthnicOrigin_PersonnelEmployees1());
		}

		#region IDataDictionaryJoin Implementation
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		/// <summary>
		/// Returns the private list itself, not a copy, typed as read-only; nothing in the class
		/// adds to it after the constructor.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
		#endregion
	}
}
#pragma warning restore
