using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table sterms with Associated Table sname using the join of:CustomerTermsByTermsCode
	/// </summary>
	public class sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts class
		/// </summary>
		internal sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Storing both tables first means AddJoin always sees both sides set when both are
			// supplied.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Only non-null tables are registered, so a one-sided join can still be constructed.
			if ((_parentTable != null))
			{
				((StermsTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a SnameTableModel; any other type throws after sterms already
			// holds this join.
			if ((_childTable != null))
			{
				((SnameTableModel)(_childTable)).AddJoin(this);
			}
			
			// The two key fields are added in a fixed order, which Fields preserves.
			_fields.Add(new sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts1());
			_fields.Add(new sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts2());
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
				// This is the reverse of the sname to sterms join, which reports
				// MasterTransactions.
				return TableJoinTypes.ParentOnChildKey;
			}
		}
	}
}
