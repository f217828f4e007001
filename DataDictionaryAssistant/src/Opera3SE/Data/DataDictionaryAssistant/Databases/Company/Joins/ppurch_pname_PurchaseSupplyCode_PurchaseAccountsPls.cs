/*
 * Holds a fixed inner join with a PpurchTableModel as parent and a PnameTableModel as child.
 * Construction links the join into both tables through AddJoin and then records its one join
 * field, which is read back through Fields.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ppurch_pname_PurchaseSupplyCode_PurchaseAccountsPls : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal ppurch_pname_PurchaseSupplyCode_PurchaseAccountsPls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PpurchTableModel)_parentTable).AddJoin(this);

			// The child cast throws InvalidCastException unless the table is a PnameTableModel,
			// and a null child leaves ChildTable returning null.
			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PnameTableModel)_childTable).AddJoin(this);

			_fields.Add(new JoinFields.ppurch_pname_PurchaseSupplyCode_PurchaseAccountsPls1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		/// <summary>
		/// Returns the same list object the constructor filled, not a copy.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Inner; }
		}
	}
}
