/*
 * Declares one inner join from a VcommTableModel parent to a ZvtranTableModel child. The
 * constructor keeps both tables and adds this join to each table that exists. It then puts one
 * join field in the list that callers read through Fields.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to ZvtranTableModel from VcommTableModel on code.
    /// </summary>
    public class vcomm_zvtran_ECVATCommodity_SystemVatDataCollections : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        /// <summary>
        /// Returns the table stored in the constructor; this object never reassigns it.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal vcomm_zvtran_ECVATCommodity_SystemVatDataCollections(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Without this call, the VcommTableModel would hold no reference to this join. The
            // null check allows building the join with no parent.
            if (_parentTable != null) ((VcommTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ZvtranTableModel)_childTable).AddJoin(this);

            // The join's only field is created here after both tables have registered the join,
            // and Fields then returns exactly one item.
            _fields.Add(new vcomm_zvtran_ECVATCommodity_SystemVatDataCollections1());

        }

    }
}
