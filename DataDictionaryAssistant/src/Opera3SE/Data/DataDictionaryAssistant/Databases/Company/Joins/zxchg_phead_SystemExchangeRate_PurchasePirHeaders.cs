/*
 * Describes a left join with zxchg as parent and phead as child, matched on one join field.
 * Constructing it records both tables, adds the join to each non-null table model and creates its
 * field. The interface getters then return these values unchanged.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between zxchg and phead (PurchasePirHeaders).</summary>
	public class zxchg_phead_SystemExchangeRate_PurchasePirHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zxchg_phead_SystemExchangeRate_PurchasePirHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((ZxchgTableModel)this._parentTable).AddJoin(this);

			// Because of this cast, a non-null child of any type other than PheadTableModel throws
			// InvalidCastException before the field below is added.
			if(this._childTable != null)
				((PheadTableModel)this._childTable).AddJoin(this);

			this._fields.Add(new zxchg_phead_SystemExchangeRate_PurchasePirHeaders1());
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

		/// <summary>
		/// LeftJoin is returned regardless of which tables or fields the instance holds.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.LeftJoin; }
		}
	}
}
