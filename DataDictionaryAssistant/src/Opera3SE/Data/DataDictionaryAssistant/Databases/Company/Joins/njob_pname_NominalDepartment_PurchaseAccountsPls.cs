using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table njob with Associated Table pname using the join of:Nominal Department
	/// </summary>
	public class njob_pname_NominalDepartment_PurchaseAccountsPls : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.njob_pname_NominalDepartment_PurchaseAccountsPls class
		/// </summary>
		internal njob_pname_NominalDepartment_PurchaseAccountsPls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Both tables are assigned before registration so each sees the complete join.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null parent is not registered, and ParentTable then returns null.
			if ((_parentTable != null))
			{
				((NjobTableModel)(_parentTable)).AddJoin(this);
			}
			// The child must be a PnameTableModel; another type throws after njob has already
			// added this join.
			if ((_childTable != null))
			{
				((PnameTableModel)(_childTable)).AddJoin(this);
			}
			
			// A single key field links these tables, as in the njob to pline join.
			_fields.Add(new njob_pname_NominalDepartment_PurchaseAccountsPls1());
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
				// njob is the parent, found through the key held on pname rows.
				return TableJoinTypes.ParentOnChildKey;
			}
		}
	}
}
