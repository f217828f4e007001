/*
 * Defines an inner join from a CglineTableModel parent to a CrlineTableModel child, keyed on two
 * join fields. The constructor stores both tables, registers this join with each non-null one
 * through AddJoin, then builds the field list; the interface getters only read that state back.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cgline_crline_StockGRNLine_StockRTVLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal, so only this assembly creates it; a null table is allowed and its getter then
        /// returns null.
        /// </summary>
        internal cgline_crline_StockGRNLine_StockRTVLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null parent skips AddJoin; a non-null parent that is not a CglineTableModel makes
            // the cast throw InvalidCastException.
            if (_parentTable != null)
                ((CglineTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CrlineTableModel)_childTable).AddJoin(this);

            // Fields are added after both AddJoin calls, so Fields is still empty while those
            // calls run; this order is also the order Fields enumerates.
            _fields.Add(new JoinFields.cgline_crline_StockGRNLine_StockRTVLines1());
            _fields.Add(new JoinFields.cgline_crline_StockGRNLine_StockRTVLines2());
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
