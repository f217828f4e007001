using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table sname with Associated Table sprfls using the join of:CustomerProfileByAccountCode
	/// </summary>
	public class sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode : IDataDictionaryJoin
	{
		
		/// <summary>
		/// The Table this join represents
		/// </summary>
		private IDataDictionaryTable _childTable = null;
		
		/// <summary>
		/// The Table that joins To this join
		/// </summary>
		private IDataDictionaryTable _parentTable = null;
		
		/// <summary>
		/// The Joins that make up the foreign key available to both sides of the relationship
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
		/// <summary>
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode class
		/// </summary>
		internal sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Assigning both tables before registration lets AddJoin read a fully linked join.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null parent is skipped, so ParentTable can return null while the child still
			// records the join.
			if ((_parentTable != null))
			{
				((SnameTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a SprflsTableModel; any other type throws InvalidCastException
			// after sname has already registered this join.
			if ((_childTable != null))
			{
				((SprflsTableModel)(_childTable)).AddJoin(this);
			}
			
			// Two key fields are needed for the match, added in a fixed order that Fields keeps.
			_fields.Add(new sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode1());
			_fields.Add(new sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode2());
		}
		
		/// <summary>
		/// Gets the table that this joins joins on
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return _childTable;
			}
		}
		
		/// <summary>
		/// Gets the table that this join joins to
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return _parentTable;
			}
		}
		
		/// <summary>
		/// Gets the fields make up the foreign key or unique relationship for this join
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}
		
		/// <summary>
		/// Gets the type of join this is
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				// The opposite direction between these tables is a separate join that reports
				// ParentOnChildKey.
				return TableJoinTypes.MasterTransactions;
			}
		}
	}
}
