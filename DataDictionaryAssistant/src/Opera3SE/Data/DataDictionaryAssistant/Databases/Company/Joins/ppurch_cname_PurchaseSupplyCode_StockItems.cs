/*
 * Models one join from a parent table to a child table. The internal constructor stores the two
 * tables and passes this join to each non-null table model through AddJoin. It then adds the
 * join's single join field. The properties only return what was stored, and JoinType is a constant
 * LeftJoin.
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
	public class ppurch_cname_PurchaseSupplyCode_StockItems : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// One join field is added here by the constructor, and this list is what Fields exposes.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A non-null parent is cast to PpurchTableModel and a non-null child to CnameTableModel,
		/// so any other table type throws InvalidCastException. A null argument is kept as null and
		/// not registered.
		/// </summary>
		internal ppurch_cname_PurchaseSupplyCode_StockItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((PpurchTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CnameTableModel)_childTable).AddJoin(this);

				// This follows registration, so while AddJoin runs on either table model the
				// Fields collection has no entries.
				_fields.Add(new ppurch_cname_PurchaseSupplyCode_StockItems1());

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
