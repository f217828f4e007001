/*
 * Captures a LeftOuterJoin from a SdeallochTableModel parent to a SdealloctTableModel child. The
 * constructor records both tables, adds this join to each model, and fills the field list that the
 * explicit interface members then expose.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class sdealloch_sdealloct_Header_Transactions: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // sdealloch
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal sdealloch_sdealloct_Header_Transactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable; // sdealloch
			_childTable = linkedChildTable; // sdealloct
			((SdeallochTableModel)_parentTable)?.AddJoin(this); // sdealloch
			((SdealloctTableModel)_childTable)?.AddJoin(this); // sdealloct
			// Only one field object is created, so Fields holds exactly one entry for every
			// instance of this join.
			_fields.Add(new sdealloch_sdealloct_Header_Transactions1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // sdealloch

		/// <summary>
		/// This is the same list the constructor filled, exposed through a read-only type rather
		/// than copied.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
