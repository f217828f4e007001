/*
 * Models a single parent-to-child join. The internal constructor keeps both tables and passes this
 * join to each non-null table model with AddJoin. It then adds one join field to the list. Its
 * explicit interface properties return those stored values unchanged, and the join type is always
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
	public class cname_cstwh_StockItem_StockPerWarehouses : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Contains one join field once the constructor finishes, and Fields returns this list.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A non-null parent is cast to CnameTableModel and a non-null child to CstwhTableModel,
		/// and a mismatched type throws InvalidCastException. When either argument is null, that
		/// table is not registered and its property returns null.
		/// </summary>
		internal cname_cstwh_StockItem_StockPerWarehouses(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((CnameTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CstwhTableModel)_childTable).AddJoin(this);

				// Because this follows the AddJoin calls, a table model that reads Fields during
				// AddJoin sees no entries.
				_fields.Add(new cname_cstwh_StockItem_StockPerWarehouses1());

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
