/*
 * Describes an inner join from the nproj table (parent) to the wtran table (child), matched on one
 * join field. The constructor keeps the two tables, registers the join with each one that is not
 * null, and then adds the field. The interface properties return those values, and the join type
 * is fixed.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nproj_wtran_NominalProject_PayrollTransactions : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal nproj_wtran_NominalProject_PayrollTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
			// The child needs to be a WtranTableModel or the cast throws. With null, ChildTable
			// later returns null.
			if (_childTable != null) ((WtranTableModel)_childTable).AddJoin(this);
			_fields.Add(new nproj_wtran_NominalProject_PayrollTransactions1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return _childTable;
			}
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return _parentTable;
			}
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}

		/// <summary>
		/// The same constant for every instance; nothing in the constructor can change it.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				return TableJoinTypes.Inner;
			}
		}
	}
}
