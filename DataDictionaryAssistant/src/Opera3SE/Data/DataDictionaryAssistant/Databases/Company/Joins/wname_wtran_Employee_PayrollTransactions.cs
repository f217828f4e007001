/*
 * Defines an inner join from a WnameTableModel parent to a WtranTableModel child. On construction
 * it keeps both tables, calls AddJoin on each that is non-null, and adds one join field; the
 * explicit IDataDictionaryJoin properties expose only that state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wtran_Employee_PayrollTransactions : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Created along with the object, so Fields never returns null, even before the constructor
        /// adds its entry.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wtran_Employee_PayrollTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WnameTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((WtranTableModel)_childTable).AddJoin(this);

             // Added after registration, so AddJoin sees the join with no fields yet.
             _fields.Add(new wname_wtran_Employee_PayrollTransactions1());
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

        /// <summary>
        /// Hard-coded to InnerJoin for this pair of tables.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
