/*
 * Describes the inner join whose parent is a PreasnTableModel and whose child is a
 * PtranTableModel. Its constructor is internal, so only code in the same assembly can create it.
 * It registers the join with each supplied table before adding the single join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class preasn_ptran_PurchaseReasonsForHolding_PurchaseTransactions : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal preasn_ptran_PurchaseReasonsForHolding_PurchaseTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Parent and child are registered independently, so passing null for one still links
			// the join into the other.
			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PreasnTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PtranTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.preasn_ptran_PurchaseReasonsForHolding_PurchaseTransactions1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		/// <summary>
		/// Always Inner, whatever tables were supplied.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Inner; }
		}
	}
}
