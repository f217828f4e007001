/*
 * Holds a LeftOuterJoin from a PdeallochTableModel parent to a PdealloctTableModel child using one
 * join field. Only code in the same assembly can build it, since the constructor is internal.
 * After that it is read solely through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pdealloch_pdealloct_Header_Transactions: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // pdealloch
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pdealloch_pdealloct_Header_Transactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable; // pdealloch
			_childTable = linkedChildTable; // pdealloct
			((PdeallochTableModel)_parentTable)?.AddJoin(this); // pdealloch
			((PdealloctTableModel)_childTable)?.AddJoin(this); // pdealloct
			_fields.Add(new pdealloch_pdealloct_Header_Transactions1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // pdealloch

		/// <summary>
		/// The live list is returned typed as read-only, so callers holding the interface cannot
		/// add fields. They still see the same instance the constructor filled.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
