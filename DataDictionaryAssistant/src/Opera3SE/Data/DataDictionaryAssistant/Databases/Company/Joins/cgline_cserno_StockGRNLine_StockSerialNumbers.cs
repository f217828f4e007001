/*
 * Defines an inner join linking a CglineTableModel parent to a CsernoTableModel child through two
 * join fields. All setup happens in the constructor: it keeps both tables, passes this join to
 * each non-null table's AddJoin, and fills the field list, which the explicitly implemented
 * interface members then expose unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cgline_cserno_StockGRNLine_StockSerialNumbers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Either argument may be null; that side is left unregistered and ChildTable or
        /// ParentTable returns null for it.
        /// </summary>
        internal cgline_cserno_StockGRNLine_StockSerialNumbers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CglineTableModel)_parentTable).AddJoin(this);

            // The cast throws InvalidCastException if a non-null child is any table type other
            // than CsernoTableModel.
            if (_childTable != null)
                ((CsernoTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.cgline_cserno_StockGRNLine_StockSerialNumbers1());
            _fields.Add(new JoinFields.cgline_cserno_StockGRNLine_StockSerialNumbers2());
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
                // Hands out the list itself, not a copy, in the order the constructor added the
                // fields.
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
