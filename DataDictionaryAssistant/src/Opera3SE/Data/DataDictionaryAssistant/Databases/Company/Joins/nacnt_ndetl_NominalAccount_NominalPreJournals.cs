/*
 * Models a LeftOuterJoin from an NacntTableModel parent to an NdetlTableModel child. Construction
 * wires the join into both table models and then lists its two join fields. Consumers can read
 * these only through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nacnt_ndetl_NominalAccount_NominalPreJournals: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // nacnt
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nacnt_ndetl_NominalAccount_NominalPreJournals(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable; // nacnt
			_childTable = linkedChildTable; // ndetl
			((NacntTableModel)_parentTable)?.AddJoin(this); // nacnt
			((NdetlTableModel)_childTable)?.AddJoin(this); // ndetl
			// AddJoin has already received this object above, so each table sees it while its
			// field list is still empty. The fields keep the order in which they are added here.
			_fields.Add(new nacnt_ndetl_NominalAccount_NominalPreJournals1());
			_fields.Add(new nacnt_ndetl_NominalAccount_NominalPreJournals2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // nacnt

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
