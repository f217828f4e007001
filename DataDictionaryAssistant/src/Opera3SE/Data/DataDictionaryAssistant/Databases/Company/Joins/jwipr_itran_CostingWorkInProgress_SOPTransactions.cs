/*
 * Ties a JwiprTableModel parent to an ItranTableModel child as one inner join. The constructor
 * records both tables, asks each non-null table to register the join with AddJoin, and appends a
 * single join field, which Fields later exposes unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jwipr_itran_CostingWorkInProgress_SOPTransactions : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal jwipr_itran_CostingWorkInProgress_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((JwiprTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((ItranTableModel)_childTable).AddJoin(this);

             _fields.Add(new jwipr_itran_CostingWorkInProgress_SOPTransactions1());
        }
        #region IDataDictionaryJoin Members

        /// <summary>
        /// Returns the table given at construction, which is null if null was passed.
        /// </summary>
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
        /// Always InnerJoin, so the join type does not depend on the tables or the field.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
