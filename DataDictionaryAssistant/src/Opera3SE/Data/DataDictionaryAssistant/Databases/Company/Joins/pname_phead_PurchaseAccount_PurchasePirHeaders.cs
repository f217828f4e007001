/*
 * Declares the left join from pname (parent) to phead (child) on one join field. A PheadTableModel
 * also acts as the parent in the phead-to-pline join, so one table can collect several join
 * objects through AddJoin, this one among them.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between pname and phead (PurchasePirHeaders).</summary>
	public class pname_phead_PurchaseAccount_PurchasePirHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Either table may be null. That side is then neither cast nor registered, and the
		/// matching property returns null.
		/// </summary>
		internal pname_phead_PurchaseAccount_PurchasePirHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((PnameTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((PheadTableModel)this._childTable).AddJoin(this);

			// The field list always holds exactly this one entry.
			this._fields.Add(new pname_phead_PurchaseAccount_PurchasePirHeaders1());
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
