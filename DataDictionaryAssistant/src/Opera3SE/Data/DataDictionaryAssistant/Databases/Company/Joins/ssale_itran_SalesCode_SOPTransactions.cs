/*
 * Models the optional-parent join from ssale to itran. The constructor stores the two tables,
 * hands this join to AddJoin on each non-null table model, and adds the single join field. Its
 * explicit IDataDictionaryJoin getters simply return the stored tables, field list and a constant
 * join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for ssale <= itran - ( SalesCode <= SOPTransactions )
    public class ssale_itran_SalesCode_SOPTransactions : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Either table may be null, in which case it is stored but not registered; a non-null
        /// table of the wrong model type makes its cast throw InvalidCastException.
        /// </summary>
        internal ssale_itran_SalesCode_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((SsaleTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);
            
            _fields.Add(new ssale_itran_SalesCode_SOPTransactions1());
            
        }
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }
        /// <summary>
        /// Hands out the internal list itself rather than a copy, so it always contains the single
        /// field added at construction.
        /// </summary>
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
