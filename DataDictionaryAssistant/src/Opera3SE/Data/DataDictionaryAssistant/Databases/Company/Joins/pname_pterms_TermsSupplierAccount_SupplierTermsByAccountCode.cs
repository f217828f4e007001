using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table pname with Associated Table pterms using the join of:SupplierTermsByAccountCode
	/// </summary>
	public class pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode class
		/// </summary>
		internal pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Both references are assigned before registration so each table's AddJoin sees a
			// fully linked join.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null parent is left unregistered; the join still exists and ParentTable returns
			// null.
			if ((_parentTable != null))
			{
				((PnameTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a PtermsTableModel, or the cast throws after pname already holds
			// this join.
			if ((_childTable != null))
			{
				((PtermsTableModel)(_childTable)).AddJoin(this);
			}
			
			// Two key fields, added in this order, together make the match; Fields returns them in
			// insertion order.
			_fields.Add(new pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode1());
			_fields.Add(new pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode2());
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
				// The reverse pairing of these tables is a separate join class that reports
				// ParentOnChildKey.
				return TableJoinTypes.MasterTransactions;
			}
		}
	}
}
