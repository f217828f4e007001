/*
 * Describes one join from a parent table to a child table. Construction stores both tables, passes
 * this join to each non-null table model through AddJoin, and fills the field list with one join
 * field. From then on the state does not change: the properties return the stored tables, that
 * list, and a constant LeftJoin.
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
	public class cname_crline_StockItem_StockRTVLines : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		/// <summary>
		/// Exactly one join field is added in the constructor, and this list is exposed as the
		/// read-only Fields collection.
		/// </summary>
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// The parent, when not null, is cast to CnameTableModel and the child to CrlineTableModel,
		/// so a table of another type makes construction throw InvalidCastException. A null
		/// argument is stored and skipped.
		/// </summary>
		internal cname_crline_StockItem_StockRTVLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
			{
				_parentTable = linkedParentTable;
				_childTable = linkedChildTable;
				if(_parentTable != null)
					((CnameTableModel)_parentTable).AddJoin(this);
				if(_childTable != null)
					((CrlineTableModel)_childTable).AddJoin(this);

				// This comes after registration, so Fields is empty for the duration of both
				// AddJoin calls.
				_fields.Add(new cname_crline_StockItem_StockRTVLines1());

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
