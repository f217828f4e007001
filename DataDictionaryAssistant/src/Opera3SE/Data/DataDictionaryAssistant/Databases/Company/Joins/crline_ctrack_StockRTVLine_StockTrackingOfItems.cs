/*
 * Represents an inner join from a CrlineTableModel parent to a CtrackTableModel child; the
 * constructor is the only place state is set, linking the join into each non-null table via
 * AddJoin before filling the two-entry field list that Fields returns.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class crline_ctrack_StockRTVLine_StockTrackingOfItems : IDataDictionaryJoin
    {
        /// <summary>
        /// Left null when the matching constructor argument is null, in which case ChildTable or
        /// ParentTable returns null.
        /// </summary>
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal crline_ctrack_StockRTVLine_StockTrackingOfItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Parent is linked before child; if the parent cast throws, the child is never linked
            // and no fields are added.
            if (_parentTable != null)
            {
                ((CrlineTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((CtrackTableModel)_childTable).AddJoin(this);
            }

            _fields.Add(new crline_ctrack_StockRTVLine_StockTrackingOfItems1());
            _fields.Add(new crline_ctrack_StockRTVLine_StockTrackingOfItems2());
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
        /// Always innerJoin; the tables passed in do not affect it.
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
