/*
 * Describes an inner join from a CnameTableModel parent to a CnxtraTableModel child matched on a
 * single join field. Construction does all the work: it stores the tables, passes this join to
 * AddJoin on each non-null table, and adds the one field, after which the interface getters just
 * return what was stored.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_cnxtra_StockItem_StockNameExtras : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal constructor; a null table skips its AddJoin call and leaves the matching getter
        /// returning null.
        /// </summary>
        internal cname_cnxtra_StockItem_StockNameExtras(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CnxtraTableModel)_childTable).AddJoin(this);

            // Added after both registrations, so Fields still holds no entries while AddJoin runs.
            _fields.Add(new JoinFields.cname_cnxtra_StockItem_StockNameExtras1());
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
                // The stored list is returned directly, not copied.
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
