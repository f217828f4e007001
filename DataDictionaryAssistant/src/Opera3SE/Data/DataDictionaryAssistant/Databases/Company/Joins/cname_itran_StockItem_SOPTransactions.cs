/*
 * Defines the optional-parent join from the cname table to the itran table. Construction stores
 * both tables, passes this join to each non-null table model's AddJoin, then adds its one join
 * field. The explicit IDataDictionaryJoin properties only hand back that stored state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for cname <= itran - ( StockItem <= SOPTransactions )
    public class cname_itran_StockItem_SOPTransactions : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal, so only this assembly creates it. A null table is kept as null and not
        /// registered, while a non-null table that is not the expected model type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        internal cname_itran_StockItem_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);
            
            // Runs after both AddJoin calls, so during them this join's Fields is still empty.
            _fields.Add(new cname_itran_StockItem_SOPTransactions1());
            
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
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
