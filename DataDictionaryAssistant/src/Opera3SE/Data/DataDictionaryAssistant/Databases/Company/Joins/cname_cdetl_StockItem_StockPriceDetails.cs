/*
 * Describes the join from a CnameTableModel parent to a CdetlTableModel child on one join field,
 * reported as a full join. The constructor is the only place state is set; nothing afterwards
 * changes the tables or fields.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Company database Join
    /// </summary>
    public class cname_cdetl_StockItem_StockPriceDetails : IDataDictionaryJoin
    {
        /// <summary>
        /// Assigned once in the constructor and afterwards only read by the interface properties.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cname_cdetl_StockItem_StockPriceDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Registration is skipped for a null table, so a join built with null tables still
            // exists but no table is told about it.
            if (_parentTable != null) ((CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CdetlTableModel)_childTable).AddJoin(this);

            _fields.Add(new cname_cdetl_StockItem_StockPriceDetails1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
