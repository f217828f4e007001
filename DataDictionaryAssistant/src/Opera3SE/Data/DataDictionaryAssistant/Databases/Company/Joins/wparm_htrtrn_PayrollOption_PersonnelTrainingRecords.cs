/*
 * Describes one inner join from a WparmTableModel parent to a HtrtrnTableModel child; the
 * constructor stores both tables, registers with each non-null one and adds one join field for the
 * interface members to return.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable WparmTableModel to ChildTable HtrtrnTableModel
	///</summary>
	public class wparm_htrtrn_PayrollOption_PersonnelTrainingRecords : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Either table may be null, in which case it is stored as null and skipped; otherwise each
		/// cast throws InvalidCastException if the table is not the expected model type.
		/// </summary>
		internal wparm_htrtrn_PayrollOption_PersonnelTrainingRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null)
				((WparmTableModel)_parentTable).AddJoin(this);
			// The child registers after the parent and before the field exists, so Fields is still
			// empty during this call.
			if (_childTable != null)
				((HtrtrnTableModel)_childTable).AddJoin(this);
			_fields.Add(new wparm_htrtrn_PayrollOption_PersonnelTrainingRecords1());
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
