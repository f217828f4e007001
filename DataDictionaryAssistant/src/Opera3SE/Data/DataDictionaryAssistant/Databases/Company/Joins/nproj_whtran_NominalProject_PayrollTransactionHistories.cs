/*
 * Describes an inner join from the nproj table (parent) to the whtran table (child), matched on
 * one join field. The constructor saves both tables, registers the join with each non-null table
 * model, and then adds the single field. The explicit IDataDictionaryJoin properties hand these
 * values back without change.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class nproj_whtran_NominalProject_PayrollTransactionHistories : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		internal nproj_whtran_NominalProject_PayrollTransactionHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// The parent must be an NprojTableModel, and the child must be a WhtranTableModel on
			// the next line. Otherwise InvalidCastException is thrown partway through
			// construction.
			if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((WhtranTableModel)_childTable).AddJoin(this);
			_fields.Add(new nproj_whtran_NominalProject_PayrollTransactionHistories1());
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

		/// <summary>
		/// Holds exactly one entry once the constructor has returned.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				return TableJoinTypes.Inner;
			}
		}
	}
}
