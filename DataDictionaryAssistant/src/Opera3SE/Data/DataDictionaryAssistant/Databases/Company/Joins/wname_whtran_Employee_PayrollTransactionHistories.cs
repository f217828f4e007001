/*
 * Sets up an inner join between a WnameTableModel parent and a WhtranTableModel child in the data
 * dictionary model. Creating it records the pair of tables, hands the join to each table through
 * AddJoin, and adds one join field.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_whtran_Employee_PayrollTransactionHistories : IDataDictionaryJoin
    {
        /// <summary>
        /// The child and parent references are assigned only in the constructor, and they stay null
        /// when a side was not supplied.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_whtran_Employee_PayrollTransactionHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            // A null child skips this call, while a non-null child of another model type throws
            // InvalidCastException.
            if (_childTable != null) ((WhtranTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_whtran_Employee_PayrollTransactionHistories1());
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

        /// <summary>
        /// Hard-coded to InnerJoin, independent of the tables or the fields.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        { 
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
