/*
 * Describes one inner join from a HtrainTableModel parent to a HtrtrnTableModel child: both tables
 * are stored, the join registers with each non-null one, and a single join field is added for the
 * interface to expose.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable HtrainTableModel to ChildTable HtrtrnTableModel
	///</summary>
	public class htrain_htrtrn_Training_PersonnelTrainingRecords : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Either argument may be null; that side is then stored as null and skipped for
		/// registration, while a non-null table of another type makes its cast throw
		/// InvalidCastException.
		/// </summary>
		internal htrain_htrtrn_Training_PersonnelTrainingRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((HtrainTableModel)_parentTable).AddJoin(this);
			// The child registers after the parent, and both before the join field exists, so
			// Fields is empty during either AddJoin call.
			if (_childTable != null)
				((HtrtrnTableModel)_childTable).AddJoin(this);
			_fields.Add(new htrain_htrtrn_Training_PersonnelTrainingRecords1());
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
