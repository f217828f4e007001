using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table sprfls with Associated Table sname using the join of:CustomerProfileByProfileCode
	/// </summary>
	public class sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts class
		/// </summary>
		internal sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Both tables are stored first so neither sees a half-set join when AddJoin runs.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Registration is optional per side; a null table is not registered and its property
			// returns null.
			if ((_parentTable != null))
			{
				((SprflsTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a SnameTableModel; another type throws after sprfls holds this
			// join.
			if ((_childTable != null))
			{
				((SnameTableModel)(_childTable)).AddJoin(this);
			}
			
			// The match uses two key fields, kept in the order they are added here.
			_fields.Add(new sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts1());
			_fields.Add(new sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts2());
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
				// This join is the reverse of the sname to sprfls join, which is
				// MasterTransactions.
				return TableJoinTypes.ParentOnChildKey;
			}
		}
	}
}
