/*
 * Supplies the data dictionary with a left join from jehead to jeline built on two join fields.
 * Both table references are set before either AddJoin call, so ParentTable and ChildTable already
 * return their values if a table reads them while registering this join.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	using System.Collections.Generic;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

	/// <summary>Join between jehead and jeline (CostingEstimateDetails).</summary>
	public class jehead_jeline_CostingEstimateHeader_CostingEstimateDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal jehead_jeline_CostingEstimateHeader_CostingEstimateDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;

			if(this._parentTable != null)
				((JeheadTableModel)this._parentTable).AddJoin(this);

			if(this._childTable != null)
				((JelineTableModel)this._childTable).AddJoin(this);

			this._fields.Add(new jehead_jeline_CostingEstimateHeader_CostingEstimateDetails1());
			// The field objects are created new for each join instance, so two instances never
			// share a field object.
			this._fields.Add(new jehead_jeline_CostingEstimateHeader_CostingEstimateDetails2());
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
		/// This is constant for every instance, because nothing in the constructor or the fields
		/// changes it.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.LeftJoin; }
		}
	}
}
