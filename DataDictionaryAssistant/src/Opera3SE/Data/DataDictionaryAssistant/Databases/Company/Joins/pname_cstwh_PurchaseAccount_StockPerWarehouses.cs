/*
 * Defines an inner join from a PnameTableModel parent to a CstwhTableModel child matched on a
 * single join field. The constructor keeps both tables, passes this join to AddJoin on each
 * non-null one, then adds the field, and the interface getters return that state as is.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class pname_cstwh_PurchaseAccount_StockPerWarehouses : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal; either table may be null, in which case no registration is made for it and its
        /// getter returns null.
        /// </summary>
        internal pname_cstwh_PurchaseAccount_StockPerWarehouses(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((PnameTableModel)_parentTable).AddJoin(this);

            // Throws InvalidCastException if a non-null child is not a CstwhTableModel.
            if (_childTable != null)
                ((CstwhTableModel)_childTable).AddJoin(this);

            // Added only after both registrations, so Fields is empty during the AddJoin calls.
            _fields.Add(new JoinFields.pname_cstwh_PurchaseAccount_StockPerWarehouses1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                // The list itself is returned, not a copy.
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
