/*
 * Defines a many-to-one join from a PnameTableModel parent to a PprflsTableModel child, matched on
 * two join fields. The constructor registers the join with each non-null table and adds both
 * fields in order. The IDataDictionaryJoin members expose the tables, the fields and a constant
 * join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if(_parentTable != null) ((PnameTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((PprflsTableModel)_childTable).AddJoin(this);
			// Fields lists these in insertion order, ...1 before ...2, because a List enumerates
			// in the order items were added.
			_fields.Add(new pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode1());
			_fields.Add(new pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode2());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		/// <summary>
		/// ManyToOne here, while the pprfls-to-pname join between the same two table models reports
		/// OneToMany.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.ManyToOne; }
		}
	}
}
