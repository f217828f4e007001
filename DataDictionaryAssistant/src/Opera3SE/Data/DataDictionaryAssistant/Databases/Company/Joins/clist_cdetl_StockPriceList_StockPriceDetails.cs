/*
 * Describes the join from a ClistTableModel parent to a CdetlTableModel child, matched on two join
 * fields and always reported as a full join. The constructor links the join to each non-null table
 * and then records the two fields in order.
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
    public class clist_cdetl_StockPriceList_StockPriceDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal clist_cdetl_StockPriceList_StockPriceDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Because these are casts to the concrete model types, a table of any other type
            // throws InvalidCastException here.
            if (_parentTable != null) ((ClistTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CdetlTableModel)_childTable).AddJoin(this);

            // Fields keeps insertion order, so the field ending in 1 comes before the one ending
            // in 2.
            _fields.Add(new clist_cdetl_StockPriceList_StockPriceDetails1());
            _fields.Add(new clist_cdetl_StockPriceList_StockPriceDetails2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
