/*
 * Defines a left join from the cstwh table model (parent) to the jbline table model (child). The
 * internal constructor stores both tables and registers the join with each one that is not null.
 * It then adds two join-field objects, and the explicit interface members just return these stored
 * values.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between cstwh and jbline (CostingBatchDetails).</summary>
	public class cstwh_jbline_StockPerWarehouse_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cstwh_jbline_StockPerWarehouse_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			// A non-null parent must be a CstwhTableModel, or the cast throws
			// InvalidCastException. A null parent skips registration, and ParentTable then returns
			// null.
			if(this._parentTable != null)
				((CstwhTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((JblineTableModel)this._childTable).AddJoin(this);

			// These run after both AddJoin calls, so each table receives this join before its
			// field list is filled.
			this._fields.Add(new cstwh_jbline_StockPerWarehouse_CostingBatchDetails1());
			this._fields.Add(new cstwh_jbline_StockPerWarehouse_CostingBatchDetails2());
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
