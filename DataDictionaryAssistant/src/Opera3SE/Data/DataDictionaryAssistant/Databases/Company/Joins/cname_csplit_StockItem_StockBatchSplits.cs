/*
 * Models an inner join with a CnameTableModel parent and a CsplitTableModel child, published
 * through the IDataDictionaryJoin interface. Creating it registers the join with each non-null
 * table and then adds its single join field.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_csplit_StockItem_StockBatchSplits : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        IDataDictionaryTable Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin.ParentTable => _parentTable;

        /// <summary>
        /// Hands out the backing list, typed as a read-only collection. After construction it holds
        /// one element.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin.Fields => _fields;

        TableJoinTypes Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin.JoinType => TableJoinTypes.InnerJoinExpression;

        internal cname_csplit_StockItem_StockBatchSplits(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The casts require these concrete table models, and any other IDataDictionaryTable
            // throws InvalidCastException. A null skips registration and leaves that side null.
            // The join is passed out before its field exists.
            if (_parentTable != null) ((CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CsplitTableModel)_childTable).AddJoin(this);

            _fields.Add(new cname_csplit_StockItem_StockBatchSplits1());
        }
    }
}
