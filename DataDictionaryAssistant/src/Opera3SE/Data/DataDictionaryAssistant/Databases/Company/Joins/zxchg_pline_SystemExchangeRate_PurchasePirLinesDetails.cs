/*
 * Describes an inner join from a ZxchgTableModel parent to a PlineTableModel child. Each instance
 * registers itself with the tables it is given, so constructing the same join twice calls AddJoin
 * twice on each table. Its one join field is exposed through Fields.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
	public class zxchg_pline_SystemExchangeRate_PurchasePirLinesDetails : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal zxchg_pline_SystemExchangeRate_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The parent must be a ZxchgTableModel or null, because any other table type throws
			// InvalidCastException before the child is touched.
			if (_parentTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.ZxchgTableModel)_parentTable).AddJoin(this);

			if (_childTable != null)
				((Data.DataDictionaryAssistant.Databases.Company.Tables.PlineTableModel)_childTable).AddJoin(this);

			// The single join field is created here, after registration, and this class never
			// changes the list afterwards.
			_fields.Add(new JoinFields.zxchg_pline_SystemExchangeRate_PurchasePirLinesDetails1());
		}

		IDataDictionaryTable IDataDictionaryJoin.ChildTable
		{
			get { return _childTable; }
		}

		IDataDictionaryTable IDataDictionaryJoin.ParentTable
		{
			get { return _parentTable; }
		}

		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
		{
			get { return _fields; }
		}

		TableJoinTypes IDataDictionaryJoin.JoinType
		{
			get { return TableJoinTypes.Inner; }
		}
	}
}
