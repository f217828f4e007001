using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table pterms with Associated Table pname using the join of:SupplierTermsByTermCode
	/// </summary>
	public class pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts class
		/// </summary>
		internal pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// The fields are set first so the registered join is complete when each table receives
			// it.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Each side registers only when present, so a null table yields a half-linked join
			// that does not fail.
			if ((_parentTable != null))
			{
				((PtermsTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a PnameTableModel; a different table type throws after pterms has
			// added this join.
			if ((_childTable != null))
			{
				((PnameTableModel)(_childTable)).AddJoin(this);
			}
			
			// The two key fields are listed in a fixed order and stay in that order in Fields.
			_fields.Add(new pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts1());
			_fields.Add(new pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts2());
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
				// This is the reverse of the pname to pterms join, which reports
				// MasterTransactions instead.
				return TableJoinTypes.ParentOnChildKey;
			}
		}
	}
}
