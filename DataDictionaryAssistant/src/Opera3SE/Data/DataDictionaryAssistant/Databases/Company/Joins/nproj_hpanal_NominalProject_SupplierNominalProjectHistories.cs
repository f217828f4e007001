/*
 * Models a one-to-many join from an NprojTableModel parent to an HpanalTableModel child with one
 * join field. Construction links the join into both tables through AddJoin and builds the field
 * list. The interface properties only return what the constructor stored.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nproj_hpanal_NominalProject_SupplierNominalProjectHistories : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Filled once in the constructor and returned directly by Fields, so every caller sees
		/// this same list typed as read-only, not a copy.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal nproj_hpanal_NominalProject_SupplierNominalProjectHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if(_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
			if(_childTable != null)((HpanalTableModel)_childTable).AddJoin(this);
			_fields.Add(new nproj_hpanal_NominalProject_SupplierNominalProjectHistories1());
		}

		/// <summary>
		/// Explicit interface members like this one can be reached only through an
		/// IDataDictionaryJoin reference, not through the class type itself.
		/// </summary>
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

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.OneToMany; }
		}
	}
}
