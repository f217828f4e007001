/*
 * Ties a ZcontactsTableModel parent to a SlcmactsTableModel child as a LeftOuterJoin over two join
 * fields. Tables are stored and registered first and the fields are appended afterwards, so the
 * models see the join before its field list is filled. Callers read everything through
 * IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // zcontacts
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable; // zcontacts
			_childTable = linkedChildTable; // slcmacts
			((ZcontactsTableModel)_parentTable)?.AddJoin(this); // zcontacts
			((SlcmactsTableModel)_childTable)?.AddJoin(this); // slcmacts
			// A List keeps insertion order, so Fields yields these two objects in the order they
			// are added here.
			_fields.Add(new zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions1());
			_fields.Add(new zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // zcontacts

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
