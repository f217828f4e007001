using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	/// <summary>
	/// Represents a Join between Associated Table njob with Associated Table pline using the join of:Nominal Department
	/// </summary>
	public class njob_pline_NominalDepartment_PIRLines : IDataDictionaryJoin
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
		///  Initializes a new instance of the Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins.njob_pline_NominalDepartment_PIRLines class
		/// </summary>
		internal njob_pline_NominalDepartment_PIRLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			// Both tables are stored before either is registered, so a table that reads this
			// join's ChildTable or ParentTable during AddJoin already sees both sides.
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// A null table is skipped rather than registered, so the join can be built with only
			// one side known; the matching property then returns null.
			if ((_parentTable != null))
			{
				((NjobTableModel)(_parentTable)).AddJoin(this);
			}
			// The cast assumes the child is a PlineTableModel; any other IDataDictionaryTable
			// throws InvalidCastException after the parent has already recorded this join.
			if ((_childTable != null))
			{
				((PlineTableModel)(_childTable)).AddJoin(this);
			}
			
			// Exactly one key field pairs these tables, so Fields always holds a single entry.
			_fields.Add(new njob_pline_NominalDepartment_PIRLines1());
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
				// The njob table is the parent, and its rows are found from the key held on pline
				// rows.
				return TableJoinTypes.ParentOnChildKey;
			}
		}
	}
}
