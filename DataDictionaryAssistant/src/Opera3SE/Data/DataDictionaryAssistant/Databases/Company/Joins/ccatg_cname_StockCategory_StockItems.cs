/*
 * Defines an inner join from a CcatgTableModel parent to a CnameTableModel child. The constructor
 * records both tables, registers the join with each and adds its one join field; the explicit
 * interface members only return that stored state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class ccatg_cname_StockCategory_StockItems : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// Either table may be null, in which case that side is not registered and its getter
		/// returns null.
		/// </summary>
		internal ccatg_cname_StockCategory_StockItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The casts throw InvalidCastException for any other table type, and both AddJoin
			// calls run before the field is added.
			if (_parentTable != null) ((CcatgTableModel)_parentTable).AddJoin(this);
			if (_childTable != null) ((CnameTableModel)_childTable).AddJoin(this);

			_fields.Add(new ccatg_cname_StockCategory_StockItems1());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get
			{
				return (_childTable);
			}
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get
			{
				return (_parentTable);
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get
			{
				return _fields;
			}
		}
		
		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get
			{
				return (TableJoinTypes.Inner);
			}
		}
	}
}
