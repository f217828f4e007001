/*
 * Describes one join between a parent table and a child table. The internal constructor stores
 * both tables and passes this join to each non-null table model through AddJoin. It then adds the
 * join's single join field. After construction the interface properties only read those values
 * back, and JoinType is a fixed LeftJoin.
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
	public class ccarr_crhead_Carrier_StockRTVHeaders : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Holds exactly one entry, added by the constructor, and is what the Fields property
		/// returns.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A non-null parent must be a CcarrTableModel and a non-null child a CrheadTableModel,
		/// otherwise the cast throws InvalidCastException. A null table is kept as null and is not
		/// registered.
		/// </summary>
		internal ccarr_crhead_Carrier_StockRTVHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((CcarrTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CrheadTableModel)_childTable).AddJoin(this);

				// This runs after both AddJoin calls, so Fields is still empty while the table
				// models receive this join.
				_fields.Add(new ccarr_crhead_Carrier_StockRTVHeaders1());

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
