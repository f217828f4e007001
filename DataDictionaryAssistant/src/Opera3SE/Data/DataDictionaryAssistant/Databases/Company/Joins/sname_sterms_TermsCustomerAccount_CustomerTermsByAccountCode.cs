using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table sname with Associated Table sterms using the join of:CustomerTermsByAccountCode
	/// </summary>
	public class sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode class
		/// </summary>
		internal sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Both references are set before either table is told about this join.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null parent skips registration without error, leaving ParentTable null.
			if ((_parentTable != null))
			{
				((SnameTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a StermsTableModel; a wrong type throws after sname has recorded
			// this join.
			if ((_childTable != null))
			{
				((StermsTableModel)(_childTable)).AddJoin(this);
			}
			
			// Two key fields form the match, and Fields returns them in this order.
			_fields.Add(new sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode1());
			_fields.Add(new sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode2());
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
				// The reverse direction, from sterms to sname, is a separate join typed
				// ParentOnChildKey.
				return TableJoinTypes.MasterTransactions;
			}
		}
	}
}
