/*
 * Represents the left join from jcline (parent) to jbline (child), matched through three join
 * fields. The constructor wires the join into both table models when they are supplied and then
 * fills the field list. The Fields property exposes that list as a read-only collection in the
 * order the fields were added.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between jcline and jbline (CostingBatchDetails).</summary>
	public class jcline_jbline_CostingJobDetail_CostingBatchDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Being internal, this constructor can only be called inside this assembly. Non-null
		/// arguments must be a JclineTableModel and a JblineTableModel, which the casts below
		/// enforce.
		/// </summary>
		internal jcline_jbline_CostingJobDetail_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((JclineTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((JblineTableModel)this._childTable).AddJoin(this);

			this._fields.Add(new jcline_jbline_CostingJobDetail_CostingBatchDetails1());
			this._fields.Add(new jcline_jbline_CostingJobDetail_CostingBatchDetails2());
			this._fields.Add(new jcline_jbline_CostingJobDetail_CostingBatchDetails3());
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
