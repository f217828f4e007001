/*
 * Represents an inner join from a CglineTableModel parent to a CtrackTableModel child: the
 * constructor stores both tables, passes itself to each non-null table's AddJoin, then adds two
 * join-field objects, and the explicit interface properties read that state back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cgline_ctrack_StockGRNLine_StockTrackingOfItems : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal constructor; a non-null argument of any other table type makes its cast throw
        /// InvalidCastException, and a null one is stored but not linked.
        /// </summary>
        internal cgline_ctrack_StockGRNLine_StockTrackingOfItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((CglineTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((CtrackTableModel)_childTable).AddJoin(this);
            }

            // Added after both AddJoin calls, so each table receives this join while Fields is
            // still empty; list order sets the indexes, 0 then 1.
            _fields.Add(new cgline_ctrack_StockGRNLine_StockTrackingOfItems1());
            _fields.Add(new cgline_ctrack_StockGRNLine_StockTrackingOfItems2());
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
        /// <summary>
        /// Fixed value: every instance reports innerJoin whatever tables it was given.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.innerJoin;
            }
        }
    }
}
