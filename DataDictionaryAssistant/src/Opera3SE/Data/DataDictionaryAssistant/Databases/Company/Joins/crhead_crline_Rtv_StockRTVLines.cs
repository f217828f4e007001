/*
 * Defines one join linking a parent table to a child table. On construction it records both
 * tables, passes this join to each non-null table model through AddJoin, and adds a single join
 * field. The members of IDataDictionaryJoin only return what the constructor set, with JoinType
 * fixed at LeftJoin.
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
	public class crhead_crline_Rtv_StockRTVLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// After construction the list holds one join field. It is returned directly as Fields.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// The parent must be a CrheadTableModel and the child a CrlineTableModel whenever they are
		/// non-null, or the cast throws InvalidCastException. A null table is simply stored and not
		/// registered.
		/// </summary>
		internal crhead_crline_Rtv_StockRTVLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((CrheadTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CrlineTableModel)_childTable).AddJoin(this);

				// This is added after both tables have been given the join, so Fields is empty
				// while AddJoin runs.
				_fields.Add(new crhead_crline_Rtv_StockRTVLines1());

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
				return TableJoinTypes.LeftJoin;
			}
		}
	
		#endregion
	}
}
