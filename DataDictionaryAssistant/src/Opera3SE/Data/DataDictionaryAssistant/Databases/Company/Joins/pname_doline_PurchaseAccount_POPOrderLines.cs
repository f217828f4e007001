/*
 * Defines the inner join from a PnameTableModel parent to a DolineTableModel child, matched on one
 * join field. The constructor keeps both tables, registers the join with each one present, and
 * then appends the field. The interface members only read this state back.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Join
    /// Join between PnameTableModel and DolineTableModel
    /// </summary>
    public class pname_doline_PurchaseAccount_POPOrderLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
        /// <summary>
        /// Null tables are not registered and stay null in the properties. A table that is not the
        /// expected model type throws InvalidCastException.
        /// </summary>
        internal pname_doline_PurchaseAccount_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((PnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((DolineTableModel)_childTable).AddJoin(this);

			// This is added after both AddJoin calls, so the join is registered while its field
			// list is still empty.
			_fields.Add(new pname_doline_PurchaseAccount_POPOrderLines1());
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
        /// <summary>
        /// This is a constant Inner, the same for every instance.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Inner; }
        }
    }
}
