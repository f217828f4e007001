/*
 * Represents a LeftOuterJoin from an NjobTableModel parent to an HpanalTableModel child, matched
 * on a single join field. The internal constructor records and registers both tables before
 * building the field list. The interface members then expose that state without copying it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class njob_hpanal_NominalDepartment_SupplierNominalDepartmentHistories: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // njob
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal njob_hpanal_NominalDepartment_SupplierNominalDepartmentHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Either table reference may be null, in which case it is stored but not registered.
			// An object of the wrong model type makes the cast below throw.
			_parentTable = linkedParentTable; // njob
			_childTable = linkedChildTable; // hpanal
			((NjobTableModel)_parentTable)?.AddJoin(this); // njob
			((HpanalTableModel)_childTable)?.AddJoin(this); // hpanal
			_fields.Add(new njob_hpanal_NominalDepartment_SupplierNominalDepartmentHistories1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // njob

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
