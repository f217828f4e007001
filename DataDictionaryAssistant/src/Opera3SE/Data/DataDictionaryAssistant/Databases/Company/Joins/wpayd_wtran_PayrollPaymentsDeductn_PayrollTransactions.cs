/*
 * Links a WpaydTableModel parent to a WtranTableModel child as an inner join. Tables are stored,
 * each non-null one is told about the join with AddJoin, and one join field is added; nothing in
 * the class changes the tables or the list after the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wpayd_wtran_PayrollPaymentsDeductn_PayrollTransactions : IDataDictionaryJoin
    {
        /// <summary>
        /// Set once in the constructor; no member writes them again.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wpayd_wtran_PayrollPaymentsDeductn_PayrollTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WpaydTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((WtranTableModel)_childTable).AddJoin(this);

             _fields.Add(new wpayd_wtran_PayrollPaymentsDeductn_PayrollTransactions1());
        }
        #region IDataDictionaryJoin Members

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// Returns the same list instance each time rather than a copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            // No case selects another type; every instance reports InnerJoin.
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
