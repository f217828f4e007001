/*
 * Connects a ZxchgTableModel parent to a ZvtranTableModel child as a LeftOuterJoin over a single
 * join field. The internal constructor stores and registers both tables and then creates that
 * field. The explicit interface members hand this state back.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zxchg_zvtran_SystemExchangeRate_SystemVatDataCollections: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // zxchg
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zxchg_zvtran_SystemExchangeRate_SystemVatDataCollections(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable; // zxchg
			_childTable = linkedChildTable; // zvtran
			((ZxchgTableModel)_parentTable)?.AddJoin(this); // zxchg
			((ZvtranTableModel)_childTable)?.AddJoin(this); // zvtran
			// Each instance creates one field object, so Fields reports one entry. A null table
			// does not stop the field from being added.
			_fields.Add(new zxchg_zvtran_SystemExchangeRate_SystemVatDataCollections1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // zxchg

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
