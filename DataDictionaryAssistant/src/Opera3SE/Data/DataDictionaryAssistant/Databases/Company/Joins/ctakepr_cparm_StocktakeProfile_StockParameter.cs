/*
 * Represents one join between a parent and a child table. The constructor stores both tables,
 * passes this join to each non-null table model through AddJoin, and adds one join field. After
 * that the properties just return the stored tables and field list. The join type is a constant
 * RightJoin.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant;


			 namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ctakepr_cparm_StocktakeProfile_StockParameter : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Filled with one join field by the constructor, and exposed as Fields.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A non-null parent is cast to CtakeprTableModel and a non-null child to CparmTableModel,
		/// so a table of any other type throws InvalidCastException. A null argument is kept as
		/// null without registration.
		/// </summary>
		internal ctakepr_cparm_StocktakeProfile_StockParameter(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((CtakeprTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CparmTableModel)_childTable).AddJoin(this);

				// This comes after the AddJoin calls, so Fields has no entries while either table
				// model is handling the join.
				_fields.Add(new ctakepr_cparm_StocktakeProfile_StockParameter1());

			}
		
		#region IDataDictionaryJoin Members

		/// <summary>
		/// [Description not available for this DataDictionaryJoin]
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return _childTable;
			}
		}
		
		/// <summary>
		/// [Description not available for this DataDictionaryJoin]
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return _parentTable;
			}
		}		
		
		/// <summary>
		/// [Description not available for this DataDictionaryJoin]
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}
		
		/// <summary>
		/// Gets the type of join  
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get 
			{
				// The value is constant, so every instance reports RightJoin whatever tables were
				// passed in.
				return TableJoinTypes.RightJoin;
			}
		}
	
		#endregion
	}
}
