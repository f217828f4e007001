/*
 * Models the left join from cstwh to jwipr used by the data dictionary. Construction links the
 * object both ways: it keeps references to the parent and child tables and adds itself to each
 * table's joins, then builds its two join fields. The tables, fields and join type are reachable
 * only through an IDataDictionaryJoin reference, because those members are implemented explicitly.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between cstwh and jwipr (CostingWorkInProgressItems).</summary>
	public class cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((CstwhTableModel)this._parentTable).AddJoin(this);

			// A null child is allowed: it is not registered, and ChildTable reports null. A
			// non-null object that is not a JwiprTableModel fails the cast with
			// InvalidCastException.
			if(this._childTable != null)
				((JwiprTableModel)this._childTable).AddJoin(this);

			this._fields.Add(new cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems1());
			this._fields.Add(new cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return this._childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return this._parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return this._fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.LeftJoin; }
		}
	}
}
