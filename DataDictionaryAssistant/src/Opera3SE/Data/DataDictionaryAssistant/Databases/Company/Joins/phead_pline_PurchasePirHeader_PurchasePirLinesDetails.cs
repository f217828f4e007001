/*
 * Links the phead table model as parent to the pline table model as child through a left join with
 * two join fields. The constructor's order is fixed: store both tables, register with the parent,
 * register with the child, then add the fields. As a result, each table sees both references
 * already set when AddJoin runs.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between phead and pline (PurchasePirLinesDetails).</summary>
	public class phead_pline_PurchasePirHeader_PurchasePirLinesDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// This list is created once per instance and only appended to in the constructor. Fields
		/// returns this same list, not a copy.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal phead_pline_PurchasePirHeader_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((PheadTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((PlineTableModel)this._childTable).AddJoin(this);

			// With two entries added here, Fields.Count is 2 for every instance.
			this._fields.Add(new phead_pline_PurchasePirHeader_PurchasePirLinesDetails1());
			this._fields.Add(new phead_pline_PurchasePirHeader_PurchasePirLinesDetails2());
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
