/*
 * Describes an inner join from the njob table (parent) to the wtran table (child) on one join
 * field. Construction stores the two tables, calls AddJoin on each non-null table model, and then
 * adds the field. The interface members expose the tables, the field list and a fixed join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class njob_wtran_NominalDepartment_PayrollTransactions : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal njob_wtran_NominalDepartment_PayrollTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			if (_parentTable != null) ((NjobTableModel)_parentTable).AddJoin(this);
			// The child must be a WtranTableModel or the cast throws. Passing null leaves the
			// child side unregistered, and ChildTable returns null.
			if (_childTable != null) ((WtranTableModel)_childTable).AddJoin(this);
			_fields.Add(new njob_wtran_NominalDepartment_PayrollTransactions1());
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
		/// A constant, so every instance reports Inner no matter which tables were passed in.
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
