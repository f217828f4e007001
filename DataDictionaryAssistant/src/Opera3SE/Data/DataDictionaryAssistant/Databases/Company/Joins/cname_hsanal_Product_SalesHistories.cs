/*
 * Describes one inner join from a CnameTableModel parent to a HsanalTableModel child: the
 * constructor stores both tables, registers this join with each non-null one, then adds its single
 * join field, and the explicit IDataDictionaryJoin members only return that fixed state.
 */
#pragma warning disable
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	///<summary>
	///Table Join from ParentTable CnameTableModel to ChildTable HsanalTableModel
	///</summary>
	public class cname_hsanal_Product_SalesHistories : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		/// <summary>
		/// A null table is kept as is and not registered, so its property later returns null; a
		/// non-null table of another concrete type makes the cast throw InvalidCastException.
		/// </summary>
		internal cname_hsanal_Product_SalesHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{ 
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;
			// Registration runs before the join field is added, so Fields is still empty while
			// AddJoin handles this instance.
			if (_parentTable != null)
				((CnameTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((HsanalTableModel)_childTable).AddJoin(this);
			_fields.Add(new cname_hsanal_Product_SalesHistories1());
		}

		#region IDataDictionaryJoin Implementation
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get {	return _childTable; } }
		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get {	return _parentTable; } }
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
		#endregion
	}
}
#pragma warning restore
