/*
 * Represents a data-dictionary join from an NcntrTableModel parent to a FasslcTableModel child.
 * Construction stores both tables, registers the join with each one that is not null, and then
 * adds a single join-field object. Every member is an explicit IDataDictionaryJoin implementation,
 * so it is hidden from a plain class reference.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ncntr_fasslc_NominalCostCentre_FixedAssetsAssetLocations : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal ncntr_fasslc_NominalCostCentre_FixedAssetsAssetLocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// This cast throws InvalidCastException if the table is not an NcntrTableModel. A null
			// parent is stored and not registered.
			if(this._parentTable != null) ((NcntrTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((FasslcTableModel)this._childTable).AddJoin(this);
			// The field is added after both AddJoin calls, so Fields is empty during registration.
			_fields.Add(new ncntr_fasslc_NominalCostCentre_FixedAssetsAssetLocations1());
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
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			// This is constant for every instance and does not depend on the tables or fields.
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
