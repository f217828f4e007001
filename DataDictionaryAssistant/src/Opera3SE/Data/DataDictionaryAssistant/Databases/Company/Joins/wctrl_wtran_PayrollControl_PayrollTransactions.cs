/*
 * Describes the inner join from a WctrlTableModel parent to a WtranTableModel child. Both tables
 * are saved first, then each non-null one is given the join through AddJoin, and last the one join
 * field is added; the interface properties afterwards just read those fields.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wctrl_wtran_PayrollControl_PayrollTransactions : IDataDictionaryJoin
    {
        /// <summary>
        /// Both tables are assigned only in the constructor and stay as passed, including null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wctrl_wtran_PayrollControl_PayrollTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WctrlTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((WtranTableModel)_childTable).AddJoin(this);

             // Only one field is added, so Fields reports one entry.
             _fields.Add(new wctrl_wtran_PayrollControl_PayrollTransactions1());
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

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
