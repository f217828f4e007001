/*
 * Models a data-dictionary join from an NacntTableModel parent to a FassetTableModel child, built
 * from two join-field objects. The constructor stores the tables, registers the join with each
 * non-null table, and then adds the two fields in a fixed order. Members are reached only through
 * an IDataDictionaryJoin reference, and JoinType is always DataDictionary.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nacnt_fasset_OriginalCostAccount_FixedAssetsAssetsOriginalCosts : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nacnt_fasset_OriginalCostAccount_FixedAssetsAssetsOriginalCosts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			this._parentTable = linkedParentTable;
			this._childTable = linkedChildTable;
			// A parent or child of another model type makes these casts throw
			// InvalidCastException. Null tables are stored but skipped.
			if(this._parentTable != null) ((NacntTableModel)this._parentTable).AddJoin(this);
			if(this._childTable != null) ((FassetTableModel)this._childTable).AddJoin(this);
			// List keeps insertion order, so Fields yields the first field and then the second.
			// Both are added after registration, so Fields is empty during AddJoin.
			_fields.Add(new nacnt_fasset_OriginalCostAccount_FixedAssetsAssetsOriginalCosts1());
			_fields.Add(new nacnt_fasset_OriginalCostAccount_FixedAssetsAssetsOriginalCosts2());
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
			get { return TableJoinTypes.DataDictionary; }
		}
	}
}
