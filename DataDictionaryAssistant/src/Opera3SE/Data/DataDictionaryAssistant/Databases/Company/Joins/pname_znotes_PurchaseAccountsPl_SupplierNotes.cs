/*
 * Defines a LeftOuterJoin from a PnameTableModel parent to a ZnotesTableModel child, matched on
 * two join fields. Construction runs in a fixed order: the tables are stored, the join registers
 * itself with each model, and only then are the fields added.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pname_znotes_PurchaseAccountsPl_SupplierNotes: IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null; // pname
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pname_znotes_PurchaseAccountsPl_SupplierNotes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Passing null for either table leaves that side unregistered, though the interface
			// still reports it. Passing a different table model type throws at the cast below.
			_parentTable = linkedParentTable; // pname
			_childTable = linkedChildTable; // znotes
			((PnameTableModel)_parentTable)?.AddJoin(this); // pname
			((ZnotesTableModel)_childTable)?.AddJoin(this); // znotes
			_fields.Add(new pname_znotes_PurchaseAccountsPl_SupplierNotes1());
			_fields.Add(new pname_znotes_PurchaseAccountsPl_SupplierNotes2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable; // pname

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.LeftOuterJoin;
	}
}
