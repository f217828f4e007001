/*
 * Describes a left join from a PtranTableModel parent to a PdealloctTableModel child on one join
 * field; building it passes the join to AddJoin on both models.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ptran_pdealloct_PurchaseTransaction_PurchaseRectfdAllocTrans : IDataDictionaryJoin
	{
		private IDataDictionaryTable		_childTable = null;
		private IDataDictionaryTable		_parentTable = null;
		private List<IDataDictionaryJoinField>	_fields = new List<IDataDictionaryJoinField>();

		internal ptran_pdealloct_PurchaseTransaction_PurchaseRectfdAllocTrans(IDataDictionaryTable							linkedParentTable,
		IDataDictionaryTable														linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Without the null check, AddJoin on a null table would throw NullReferenceException;
			// a table of the wrong model type still throws InvalidCastException at the cast.
			if (_parentTable != null) ((Tables.PtranTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((Tables.PdealloctTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.ptran_pdealloct_PurchaseTransaction_PurchaseRectfdAllocTrans1());
		}

		/// <summary>
		/// These members are explicit implementations, reachable only through an
		/// IDataDictionaryJoin reference.
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Left; } }
	}
}
